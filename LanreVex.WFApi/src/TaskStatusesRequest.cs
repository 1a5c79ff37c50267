/*
 * Holds a task instance key with the delimiter for the returned statuses.
 */
namespace LanreVex.WFApi.Contracts
{
    public class TaskStatusesRequest
    {
        public string TaskInstanceKey { get; set; }
        public string TaskStatusesDelimiter { get; set; }
    }
}
