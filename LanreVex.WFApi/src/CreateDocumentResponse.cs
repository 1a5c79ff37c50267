/*
 * Returns the document key plus the workflow and task instance keys as strings.
 */
namespace LanreVex.WFApi.Contracts
{
    public class CreateDocumentResponse
    {
        public int DocumentKey { get; set; }
        public string WorkflowInstanceKeys { get; set; }
        public string TaskInstanceKeys { get; set; }
    }
}
