/*
 * Paged chat log query for one document and task, narrowed by task type.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TaskChatLogRequest : PagedRequest
    {
        public int DocumentQid { get; set; }
        public int TaskQid { get; set; }
        public string TaskType { get; set; }
    }
}
