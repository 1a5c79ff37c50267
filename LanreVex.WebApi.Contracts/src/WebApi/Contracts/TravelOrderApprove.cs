/*
 * Approval data for a document: key, type, chosen worker and leader, and a comment.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderApprove
    {
        public string AcKey { get; set; }
        public string DocType { get; set; }
        public string SelectedWorker { get; set; }
        public string SelectedLeader { get; set; }
        public string Comment { get; set; }
    }
}
