/*
 * Holds a workflow key, a document id, a note and a status; MaxDuration starts at 300 unless it is
 * set.
 */
namespace LanreVex.WFApi.Contracts
{
    public class InvoiceWF
    {
        public string WorkflowKey { get; set; }
        public string DocumentQId { get; set; }
        public string Note { get; set; }
        public string Status { get; set; }
        public int MaxDuration { get; set; } = 300;
    }
}
