/*
 * Holds one task row for a grid: the task's identity, its user, and the document it links to by
 * key, view and optional QId. It also carries a completion flag with its text, dates as strings,
 * the subject, calendar, assignee, icon and priority.
 */
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Models
{
    public class TaskGridData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }
        public string DocumentKey { get; set; }
        public string DocumentKeyView { get; set; }
        /// <summary>
        /// DocumentQId, Priority and TypeOfDocument are nullable, so a task can lack a linked
        /// document id, a priority or a document type.
        /// </summary>
        public int? DocumentQId { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// IsTaskCompletedDescription is a separate string and is not derived from IsTaskCompleted
        /// here.
        /// </summary>
        public bool IsTaskCompleted { get; set; }
        public string IsTaskCompletedDescription { get; set; }
        public string Value { get; set; }
        public string ExpirationDate { get; set; }
        public string InsertDate { get; set; }
        public string ChangeDate { get; set; }
        public string DocTypeUrl { get; set; }
        public string TaskOwner { get; set; }
        public string Subject { get; set; }
        public string SubjectName { get; set; }
        public string TaskType { get; set; }
        public string CalendarName { get; set; }
        public string AssignedTo { get; set; }
        public string Icon { get; set; }
        public int? Priority { get; set; }
        public string PriorityName { get; set; }
        public string DateEnd { get; set; }
        public TypeOfDocument? TypeOfDocument { get; set; }
    }
}
