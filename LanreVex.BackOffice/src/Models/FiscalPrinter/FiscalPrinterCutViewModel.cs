/*
 * View model holding a document type and a machine name, both as strings.
 */
namespace LanreVex.BackOffice.Models.FiscalPrinter
{
    public class FiscalPrinterCutViewModel
    {
        public string DocType { get; set; }
        public string MachineName { get; set; }
    }
}
