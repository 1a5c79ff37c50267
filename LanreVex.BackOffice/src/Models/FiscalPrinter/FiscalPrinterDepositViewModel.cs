/*
 * View model with a document type, a decimal Amount and a machine name; Amount defaults to 0.
 */
namespace LanreVex.BackOffice.Models.FiscalPrinter
{
    public class FiscalPrinterDepositViewModel
    {
        public string DocType { get; set; }
        public decimal Amount { get; set; }
        public string MachineName { get; set; }
    }
}
