/*
 * Describes one approver by numeric id, string id and worker name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ApproverResponse
    {
        public int UserNumId { get; set; }

        public string UserId { get; set; }

        public string Worker { get; set; }
    }
}
