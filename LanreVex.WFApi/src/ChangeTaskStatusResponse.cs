/*
 * Extends WorkflowForDocumentResponse with a Job string, a Runner string and a nullable Task
 * number.
 */
using System.Threading.Tasks;

namespace LanreVex.WFApi.Contracts
{
    public class ChangeTaskStatusResponse : WorkflowForDocumentResponse
    {
        public string Job { get; set; }
        public string Runner { get; set; }
        public int? Task { get; set; }
    }
}
