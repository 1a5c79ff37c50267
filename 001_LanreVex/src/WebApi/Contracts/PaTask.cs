/*
 * Describes a workflow task with its state, actions and metadata as plain data.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaTask
    {
        /// <summary>
        /// Public and static, so the list is shared by every caller in the process and can be
        /// changed at run time; it holds one task name.
        /// </summary>
        public static List<string> RedirectTaskNames = new List<string>()
        {
            "Določite potrjevalca dokumenta"
        };

        public int Id { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }
        public string DocumentKey { get; set; }
        public string DocumentKeyView { get; set; }
        public int MailId { get; set; }
        public string Comment { get; set; }
        public bool IsTaskCompleted { get; set; }
        public string Value { get; set; }
        public string Action { get; set; }
        public DateTime InsertDate { get; set; }
        /// <summary>
        /// ChangeDate and ExpirationDate may be null, while InsertDate is required and defaults to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ChangeDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public List<string> Actions { get; set; }
        public List<PaTaskMetadata> Metadata { get; set; }
        /// <summary>
        /// Settable on its own; nothing in this class derives it from RedirectTaskNames.
        /// </summary>
        public bool IsRedirectTask { get; set; }
        public string TaskDescription { get; set; }


        public int UserIdInsert { get; set; }
        public DocumentType DocTypeNavigation { get; set; }
        public DocumentType DocumentDocTypeNavigation { get; set; }
        public int WorkflowInstanceKey { get; set; }

        public string TaskOwner { get; set; } 

    }
}
