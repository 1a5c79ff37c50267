/*
 * Flat calendar row with no navigation properties. Related rows such as the calendar, entry type,
 * task template, parent task, work-hour code and workflow are held only as int ids, so reaching
 * them needs separate lookups. It also carries warning and recurrence settings and two access
 * event ids.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TPACalendar
    {
        /// <summary>
        /// AdDate is required, while AdDateStart and AdDateEnd are nullable, so a row can carry a
        /// date with no time span.
        /// </summary>
        public System.DateTime AdDate { get; set; }
        /// <summary>
        /// Status is held twice, as AcStatus text and as the AnStatus int, and this class keeps
        /// nothing in sync between them.
        /// </summary>
        public string AcStatus { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<int> AnUserChg { get; set; }
        public Nullable<System.DateTime> AdDateStart { get; set; }
        public Nullable<System.DateTime> AdDateEnd { get; set; }
        public int AnQId { get; set; }
        /// <summary>
        /// Apart from AnQId, this is the only non-nullable int id here; every other id on this row
        /// is nullable.
        /// </summary>
        public int AnCalendarQId { get; set; }
        public Nullable<int> AnCalendarEntryTypeQId { get; set; }
        public Nullable<int> AnEventType { get; set; }
        public Nullable<int> AnTaskTemplateQId { get; set; }
        public Nullable<int> AnStatus { get; set; }
        public Nullable<int> AnWorkFlowId { get; set; }
        public string AcNote { get; set; }
        public string AcTitle { get; set; }
        public Nullable<int> AnParentTaskQId { get; set; }
        public string AcEbolID { get; set; }
        public string AcFinished { get; set; }
        public string AcHolidays { get; set; }
        public Nullable<int> AnWorkHourCodeQId { get; set; }
        public Nullable<int> AnEditedTime { get; set; }
        public Nullable<int> AnTransferTime { get; set; }
        public Nullable<int> AnYearFrom { get; set; }
        public Nullable<int> AnWarningBefore { get; set; }
        public string AcWarningUM { get; set; }
        public Nullable<int> AnReacurrInterval { get; set; }
        public string AcReaccurenceUM { get; set; }
        public Nullable<System.DateTime> AdReacurrenceEndTime { get; set; }
        public Nullable<int> AnTaskComplete { get; set; }
        public Nullable<int> AnAccessEventId { get; set; }
        public Nullable<int> AnAccessEventId1 { get; set; }
        public Nullable<System.DateTime> AdLastExecution { get; set; }
    }
}
