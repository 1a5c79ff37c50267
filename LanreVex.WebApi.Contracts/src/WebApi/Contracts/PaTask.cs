/*
 * Describes tasks and users, plus a paged task-list request. PaTask holds a list of named
 * variables, and its three helpers read that list by exact, case-sensitive name, taking the first
 * match when names repeat. GetTaskForm picks a form name with a fallback, GetTaskVariableValue
 * returns a value or an empty string, and IsNoteRequired turns one variable into a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Inherits paging and text trimming from PagedRequest and adds two bool filters that are false
    /// by default, plus an optional date range.
    /// </summary>
    public class PaTaskListRequest : PagedRequest
    {
        public bool DisplayOnlyUserTasks { get; set; }
        public bool DisplayOnlyUnfinishedTasks { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }

    public class PaUser
    {
        public int UserId { get; set; }
        public int UserAnQId { get; set; }
        public string Username { get; set; }
        public string DisplayName { get; set; }
        public string DomainName { get; set; }
        public bool PaWeb { get; set; }
        public bool IsFirstUser { get; set; }
        public string Language { get; set; }
        public bool IsAdmin { get; set; }
        public string FullName { get; set; }
    }

    public class PaTask
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }
        public string DocType { get; set; }
        public string Warehouse { get; set; }
        public int? DocumentQId { get; set; }
        public string DocumentKey { get; set; }
        public string DocumentKeyView { get; set; }
        public string DocumentSubject { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string DocumentDocTypeWarehouse { get; set; }
        public int MailId { get; set; }
        public string Comment { get; set; }
        public bool IsTaskCompleted { get; set; }
        public string Value { get; set; }
        public string Action { get; set; }
        public DateTime InsertDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public List<string> Actions { get; set; }
        public List<PaTaskMetadata> Metadata { get; set; }
        public List<PaTaskVariable> Variables { get; set; }
        public PaWorkflowVariables WorkflowVariables { get; set; }
        public bool IsRedirectTask { get; set; }
        public string TaskDescription { get; set; }
        public int UserIdInsert { get; set; }
        public int WorkflowInstanceKey { get; set; }
        public int? WorkInstId { get; set; }
        public string TaskOwner { get; set; }
        public string Subject { get; set; }
        public string SubjectName { get; set; }
        public string TaskType { get; set; }
        public string CalendarName { get; set; }
        public string AssignedTo { get; set; }
        public string Icon { get; set; }
        public int? Priority { get; set; }
        public string PriorityName { get; set; }
        public DateTime? DateEnd { get; set; }

        public string SetOf { get; set; }
        public string Type { get; set; }
        public string TypeOfDoc { get; set; }
        public bool IsDoc { get; set; }
        public bool IsInternal { get; set; }
        public string LinkedInvoice { get; set; }
        public string DocTypeSetOf { get; set; }
        public TypeOfDocumentEnum? TypeOfDocument { get; set; }
        public DocumentType LinkedDocumentType { get; set; }
        public List<PaFile> Files { get; set; }

        /// <summary>
        /// Returns the epFormClassName value, or, when that is missing, null or empty, the
        /// epWorkFlowControlId value. For example, epFormClassName "" with epWorkFlowControlId "X"
        /// gives "X", and if neither exists the result is null. Variables must be non-null, because
        /// FirstOrDefault is called on it directly.
        /// </summary>
        public string GetTaskForm()
        {
            var formClassName = Variables.FirstOrDefault(x => x.Name == "epFormClassName")?.Value;
            if (string.IsNullOrEmpty(formClassName))
            {
                formClassName = Variables.FirstOrDefault(x => x.Name == "epWorkFlowControlId")?.Value;
            }

            return formClassName;
        }

        /// <summary>
        /// Maps both a missing variable and a null value to string.Empty, so callers never get
        /// null. Like GetTaskForm, it needs Variables to be non-null.
        /// </summary>
        public string GetTaskVariableValue(string name)
        {
            var val = Variables.FirstOrDefault(x => x.Name == name)?.Value;
            return val ?? string.Empty;
        }

        /// <summary>
        /// Returns true only when RequiredNote is exactly "T" or "1". A missing variable, empty
        /// value or other text such as "t" or "true" gives false, and the ?. on Variables makes a
        /// null list give false too.
        /// </summary>
        public bool IsNoteRequired
        {
            get
            {
                var val = Variables?.FirstOrDefault(x => x.Name == "RequiredNote")?.Value;
                if (string.IsNullOrEmpty(val))
                {
                    return false;
                }

                return val == "T" || val == "1";
            }
        }
    }
}
