namespace LanreVex.WebApi.Contracts.v2
{
    /// <summary>
    /// NextTaskId is null when no task follows; NewTaskInstanceId is the task instance of the
    /// linked workflow document's last link, set when an invoice was linked to it.
    /// </summary>
    public class RunTaskResponse
    {
        public string AcKey { get; set; }
        public string Error { get; set; }
        public int? NextTaskId { get; set; }
        public int? NewTaskInstanceId { get; set; }
    }

}
