/*
 * Data for the performed-tasks view of a case: the parent case, task lists, document types,
 * chronos items, and case participants.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class PerformedTasksModel
    {
        public string ParentCase { get; set; }
        public string ParentCaseView { get; set; }
        public List<PerformedTaskItem> PerformedTasks { get; set; }
        public List<DocumentType> DocTypes { get; set; }
        public List<PerformedTaskItemModel> PerformedTaskItems { get; set; }
        public List<PerformedTaskChronosItemModel> ChronosItems { get; set; }
        /// <summary>
        /// Participants come as PaCostDrvTmSubject entries from the contracts.
        /// </summary>
        public List<PaCostDrvTmSubject> CaseParticipants { get; set; }
    }
}
