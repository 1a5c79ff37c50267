/*
 * Plain data holder with four settable properties for a reject request.
 */
namespace LanreVex.WebApi.Contracts
{
    public class RejectInvoiceWFRequest
    {
        public string WorkflowKey { get; set; }

        public string DocumentQId { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Defaults to 300 when not set; nothing here checks its range.
        /// </summary>
        public int MaxDuration { get; set; } = 300;
    }
}
