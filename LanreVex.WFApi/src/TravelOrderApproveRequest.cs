/*
 * Holds a workflow definition key, an AcKey, worker and leader strings, a comment and a document
 * type.
 */
namespace LanreVex.WFApi.Contracts
{
    public class TravelOrderApproveRequest
    {
        public int WorkflowDefKey { get; set; }
        public string AcKey { get; set; }
        public string Worker { get; set; }
        public string Leader { get; set; }
        public string Comment { get; set; }
        public string DocumentType { get; set; }
    }
}
