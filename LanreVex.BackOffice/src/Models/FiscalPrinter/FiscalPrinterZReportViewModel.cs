/*
 * View model carrying only a machine name and no document type field.
 */
namespace LanreVex.BackOffice.Models.FiscalPrinter
{
    public class FiscalPrinterZReportViewModel
    {
        public string MachineName { get; set; }
    }
}
