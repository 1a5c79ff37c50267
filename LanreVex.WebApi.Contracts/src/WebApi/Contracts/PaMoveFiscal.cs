/*
 * Links a document AcKey to a work place, an integer fiscal device and an integer fiscal number.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaMoveFiscal
    {
        public string AcKey { get; set; }
        public string WorkPlace { get; set; }
        public int FiscalDevice { get; set; }
        public int FiscalNumber { get; set; }
    }
}
