/*
 * Holds a target user id and a workflow instance key, both integers.
 */
namespace LanreVex.WFApi.Contracts
{
    public class RedirectTaskActionRequest
    {
        public int UserId { get; set; }
        public int WorkflowInstanceKey { get; set; }
    }
}
