/*
 * Workflow request for a document with a duration limit, note and status.
 */
namespace LanreVex.WebApi.Contracts
{
    public class InvoiceWFRequest
    {
        public string WorkflowKey { get; set; }
        public string DocumentQId { get; set; }
        /// <summary>
        /// Stays 300 unless the caller sets another value.
        /// </summary>
        public int MaxDuration { get; set; } = 300;
        public string Note { get; set; }
        public string Status { get; set; }
    }
}
