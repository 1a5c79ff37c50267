/*
 * Asks to print the part list of one ident using a given report type.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PartListPrintRequest
    {
        public string Ident { get; set; }
        public string ReportType { get; set; }
    }
}
