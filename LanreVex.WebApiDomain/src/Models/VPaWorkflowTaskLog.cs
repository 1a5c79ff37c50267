using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Log for workflow.
    /// </summary>
    public class VPaWorkflowTaskLog
    {
        /// <summary>
        /// Unique numeric identificator for process instance.
        /// </summary>
        public int? AnWorkflowInstanceKey { get; set; }
        /// <summary>
        /// Name of a workflow task.
        /// </summary>
        public string AcTaskName { get; set; }
        /// <summary>
        /// Detailed description for log.
        /// </summary>
        public string AcTaskDesc { get; set; }
        /// <summary>
        /// Comments for log.
        /// </summary>
        public string AcTaskComments { get; set; }
        /// <summary>
        /// Title of instance.
        /// </summary>
        public string AcTaskTitle { get; set; }
        /// <summary>
        /// Non-nullable, unlike the instance keys around it, so every row read must carry a value.
        /// </summary>
        public int AnQid { get; set; }
        /// <summary>
        /// Unique numeric identificator for running process instance.
        /// </summary>
        public int? AnTaskInstanceKey { get; set; }
        /// <summary>
        /// TPaWorkflowTaskInstance Navigation.
        /// </summary>
        [ForeignKey("AnTaskInstanceKey")]
        public TPaWorkflowTaskInstance TPaWorkflowTaskInstanceNavigation { get; set; }
        /// <summary>
        /// Nullable, separate from AdTimeIns. The two times are not kept in any order here.
        /// </summary>
        public DateTime? AdEventDate { get; set; }
        public string AcOperation { get; set; }
        /// <summary>
        /// User.
        /// </summary>
        public string AcUser { get; set; }
        /// <summary>
        /// Two free text members. They are read independently and can each be null.
        /// </summary>
        public string AcInfo { get; set; }
        public string AcInfo2 { get; set; }
        /// <summary>
        /// Time of record creation.
        /// </summary>
        public DateTime? AdTimeIns { get; set; }
        /// <summary>
        /// User who created the record.
        /// </summary>
        public int? AnUserIns { get; set; }
        /// <summary>
        /// Time of last change.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// User who made the last change.
        /// </summary>
        public int? AnUserChg { get; set; }
    }
}
