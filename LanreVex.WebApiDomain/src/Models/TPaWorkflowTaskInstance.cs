/*
 * Represents one workflow task instance keyed by AnId, with name, title, description, completion
 * state, version and audit stamps. AnUserId is the key behind the User navigation. Two lists hold
 * the task's log entries and linked documents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Models
{
    public partial class TPaWorkflowTaskInstance
    {
        public int AnId { get; set; }
        public DateTime? AdCreatedOn { get; set; }
        public int? AnUserId { get; set; }

        /// <summary>
        /// ForeignKey names AnUserId as the key for User; because that key is nullable, a task may
        /// have no user, and User then stays null.
        /// </summary>
        [ForeignKey("AnUserId")]
        public VPaSysUsersSelect User { get; set; }
        public string AcComments { get; set; }
        public string AcName { get; set; }
        public string AcTitle { get; set; }
        public string AcDescription { get; set; }
        public int? AnWorkflowInstanceKey { get; set; }
        public int? AnWorkflowDefinitionKey { get; set; }
        public string AcCompleted { get; set; }
        public DateTime? AdModifiedOn { get; set; }
        public string AcModifiedUserId { get; set; }
        public int? AnTaskVersion { get; set; }
        public string AcTask { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }

        /// <summary>
        /// Neither list is initialised here, so both stay null until loaded or assigned.
        /// </summary>
        public List<VPaWorkflowTaskLog> VPaWorkflowTaskLog { get; set; }
        public List<TMnLinkDocumentsWf> TMnLinkDocumentsWf { get; set; }
    }
}
