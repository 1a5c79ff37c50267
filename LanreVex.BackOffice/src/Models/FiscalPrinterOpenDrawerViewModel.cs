/*
 * Names the machine and document type for a fiscal-printer open-drawer request.
 */
namespace LanreVex.BackOffice.Models
{
    public class FiscalPrinterOpenDrawerViewModel
    {
        public string MachineName { get; set; }
        public string DocType { get; set; }
    }
}
