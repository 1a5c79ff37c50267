/*
 * Variables passed to a workflow task: form name, definition and instance ids, document
 * identification fields, task message and user, and status text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaWorkflowVariables
    {
        public string FormName { get; set; }
        /// <summary>
        /// WorkDefId and WorkInstId are nullable; the instance also has a string key.
        /// </summary>
        public int? WorkDefId { get; set; }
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
        /// Completed and IsError are strings rather than bools, and ErrorMessages is a single
        /// string.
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
