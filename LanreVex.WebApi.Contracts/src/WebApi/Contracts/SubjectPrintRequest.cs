/*
 * Requests a print of one subject with the chosen report type.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SubjectPrintRequest
    {
        public string ReportType { get; set; }

        public string Subject { get; set; }
    }
}
