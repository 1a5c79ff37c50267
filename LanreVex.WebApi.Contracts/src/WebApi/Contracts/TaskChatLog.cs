/*
 * One chat log entry on a task: ids and keys, task, message, workflow name, status, user, subject,
 * a completion flag, an insert time, and links to a parent task and a workflow instance.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TaskChatLog
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string AcTask { get; set; }

        public string AcMessage { get; set; }

        public string AcWorkflowName { get; set; }

        public string AcStatus { get; set; }

        public string AcUser { get; set; }

        public string AcSubject { get; set; }

        /// <summary>
        /// Nullable&lt;T&gt; is the long form of T?, so these fields behave as bool?, DateTime? and
        /// int?.
        /// </summary>
        public Nullable<bool> AbCompleted { get; set; }

        public Nullable<DateTime> AdTimeIns { get; set; }

        public Nullable<int> AnParentTaskID { get; set; }

        public string AcParentName { get; set; }

        public Nullable<int> AnTaskQid { get; set; }

        public Nullable<int> AnWorkflowInstId { get; set; }
    }
}
