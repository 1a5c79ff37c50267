/*
 * Fiscal template identified by AnQid, with its name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaFiscTemplate
    {
        public int AnQid { get; set; }
        public string AcTemplateName { get; set; }
    }
}
