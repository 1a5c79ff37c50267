/*
 * Describes a task being created or completed. It holds the names of the available actions and the
 * chosen Action, optional subject, worker and document links, an embedded DocumentCreateData, and
 * scan details in ScanTaskCreateData.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts {
    public class TaskCreateData {
        public int Id { get; set; }
        public string TaskName { get; set; }
        public bool IsTaskCompleted { get; set; }
        public List<string> AvailableActions { get; set; } // name of actions
        public string Action { get; set; }

        public Int32? SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string Comment { get; set; }
        public DocumentCreateData Document { get; set; }
        
        public string TaskDescription { get; set; }
        public ScanTaskCreateData ScanData { get; set; }
        public int? WorkerId { get; set; }
        public string DocumentKey { get; set; }
        public int? DocumentQId { get; set; }
        public bool IsNoteRequired { get; set; }
        public int TaskUserId { get; set; }
        public int? NextTask { get; set; }
    }

    public class ScanTaskCreateData {
        public string DocType { get; set; }
        /// <summary>
        /// Set at construction to today's local date with the time removed, so an object built at
        /// 15:30 holds that day at 00:00; deserialization may overwrite it.
        /// </summary>
        public DateTime ScanDate { get; set; } = DateTime.Now.Date;
        public bool IsDepartmentObligatory { get; set; }
        /// <summary>
        /// SubjectId is a string here but Int32? on TaskCreateData.
        /// </summary>
        public String SubjectId { get; set; }
        public String SubjectName { get; set; }
        public String WarehouseId { get; set; }
        public String DepartmentId { get; set; }
    }
}
