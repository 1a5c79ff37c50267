/*
 * View model holding a document type and a machine name, both as plain strings.
 */
namespace LanreVex.BackOffice.Models.FiscalPrinter
{
    public class FiscalPrinterXReportViewModel
    {
        public string DocType { get; set; }
        public string MachineName { get; set; }
    }
}
