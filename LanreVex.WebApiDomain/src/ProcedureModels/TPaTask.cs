/*
 * TPaTask carries flat task columns plus an optional TMnDocuments navigation keyed by
 * AnDocumentQId. TPaTaskList pairs an unexecuted query of TPaTask with a separate TotalCount,
 * which nothing here derives from that query.
 */
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class TPaTask
    {
        public int AnQId { get; set; }
        public string AcTaskTitle { get; set; }
        public string AcTaskContent { get; set; }
        public int? AnOwnedBy { get; set; }
        public string AcOwnedBy { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcFinished { get; set; }
        public int? AnTaskComplete { get; set; }
        public double? AnForPay { get; set; }
        /// <summary>
        /// This DateTime is non-nullable, so an unset value is DateTime.MinValue; the same holds
        /// for AdDateEnd.
        /// </summary>
        public DateTime AdTimeIns { get; set; }
        public string AcSubject { get; set; }
        public string AcSubjectName { get; set; }
        public string AcDocSetOf { get; set; }
        public string AcDocumentType { get; set; }
        public string AcDocTypeOfDoc { get; set; }
        public string AcDocIsDoc { get; set; }
        public string AcDocIsInternal { get; set; }
        public string AcTaskType { get; set; }
        public string AcCalendarName { get; set; }
        public string AcAssignedTo { get; set; }
        public string AcIcon { get; set; }
        public int AnPriority { get; set; }
        public string AcPriority { get; set; }
        public DateTime AdDateEnd { get; set; }
        /// <summary>
        /// AnDocumentQId is the foreign key for this navigation, so a null AnDocumentQId means
        /// there is no related document.
        /// </summary>
        [ForeignKey("AnDocumentQId")]
        public TMnDocuments TMnDocumentsNavigation { get; set; }
        public int? AnWorkInstId { get; set; }
        public int? AnDocumentQId { get; set; }
    }

    public class TPaTaskList
    {
        /// <summary>
        /// The query is deferred: nothing runs until it is enumerated, and each enumeration runs it
        /// again.
        /// </summary>
        public IQueryable<TPaTask> Tasks { get; set; }

        public int TotalCount { get; set; }
    }
}
