namespace LanreVex.WebApi.Contracts.v2
{
    /// <summary>
    /// NextTaskId is null when no task follows.
    /// </summary>
    public class RunTaskResponse
    {
        public string AcKey { get; set; }
        public string Error { get; set; }
        public int? NextTaskId { get; set; }
    }

}
