/*
 * Identifies one task's chat log by document, task and workflow instance ids plus a task type,
 * with no paging.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TaskChatLogLastEntryRequest
    {
        public int DocumentQid { get; set; }
        public int TaskQid { get; set; }
        public int WFInstanceId { get; set; }
        public string TaskType { get; set; }
    }
}
