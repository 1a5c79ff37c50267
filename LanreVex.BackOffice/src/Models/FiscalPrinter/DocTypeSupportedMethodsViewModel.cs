/*
 * View model pairing a machine name with a document type; both are strings.
 */
namespace LanreVex.BackOffice.Models.FiscalPrinter
{
    public class DocTypeSupportedMethodsViewModel
    {
        public string MachineName { get; set; }
        public string DocType { get; set; }
    }
}
