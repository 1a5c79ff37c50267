/*
 * Wraps one WorkflowVariables object that describes a workflow instance and its document: form,
 * ids, classification, document keys and type, subject, task message and user, and location.
 */
namespace LanreVex.WFApi.Contracts
{
    public class WorkflowVariablesResponse
    {
        public WorkflowVariables Variables { get; set; }
    }

    public class WorkflowVariables
    {
        public string FormName { get; set; }
        public int? WorkDefId { get; set; }
        /// <summary>
        /// WorkInstKey is a string, while WorkInstId and WorkDefId are nullable ints.
        /// </summary>
        public string WorkInstKey { get; set; }
        public int? WorkInstId { get; set; }
        public string ClassificationScheme { get; set; }
        public string DocumentKey { get; set; }
        public string DocumentKeyFields { get; set; }
        public string DocumentType { get; set; }
        public string DocumentQId { get; set; }
        public string LocateRecord { get; set; }
        public string TaskMessage { get; set; }
        public string TaskUser { get; set; }
        /// <summary>
        /// Completed and IsError hold strings rather than bools, so any test of these values is a
        /// text comparison.
        /// </summary>
        public string Completed { get; set; }
        public string IsError { get; set; }
        public string ErrorMessages { get; set; }
        public string DocumentSubject { get; set; }
        public string DocumentTitle { get; set; }
        public string AcType { get; set; }
        public string Location { get; set; }
        public string Address { get; set; }
    }
}
