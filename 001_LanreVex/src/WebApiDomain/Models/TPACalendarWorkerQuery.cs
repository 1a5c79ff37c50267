/*
 * Read shape that joins a worker code to calendar row columns: dates, entry type, status,
 * holidays, work-hour code, and the calendar, type, cost and department strings also found in
 * THrPrsnCalendar. Only AnQId is non-nullable, so every other value needs a null check before use.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TPACalendarWorkerQuery
    {
        public string AcWorker { get; set; }
        public int AnQId { get; set; }
        public Nullable<System.DateTime> AdDate { get; set; }
        public Nullable<System.DateTime> AdDateStart { get; set; }
        public Nullable<System.DateTime> AdDateEnd { get; set; }
        public Nullable<int> AnCalendarEntryTypeQId { get; set; }
        public string AcNote { get; set; }
        public string AcFinished { get; set; }
        public string AcStatus { get; set; }
        public string AcHolidays { get; set; }
        public Nullable<int> AnWorkHourCodeQId { get; set; }
        public string AcCalendarID { get; set; }
        public string AcType2 { get; set; }
        public string AcCostDrv { get; set; }
        public string AcDept { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
    }
}
