/*
 * Result row that sets a worker's actual time against planned time for a calendar entry, along
 * with type, status and display fields. Rows are identified by a Guid ID that sits next to an int
 * AnQId.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TimeRecordQuery
    {
        public System.Guid ID { get; set; }
        public int AnQId { get; set; }
        public string AcWorker { get; set; }
        public string AcFirstName { get; set; }
        public string AcLastName { get; set; }
        public string AcWorkerDept { get; set; }
        public string AcJob { get; set; }
        public string AcCalendarId { get; set; }
        public string AcCalendarDept { get; set; }
        public string AcCostDrv { get; set; }
        public string AcTypeCode { get; set; }
        public string AcTypeName { get; set; }
        /// <summary>
        /// AdDateStart and AdDateEnd are nullable, while AdDateStartPlan and AdDateEndPlan are
        /// required, so the Plan pair always holds a value even when the unsuffixed pair is null.
        /// </summary>
        public Nullable<System.DateTime> AdDateStart { get; set; }
        public Nullable<System.DateTime> AdDateEnd { get; set; }
        public string AcNote { get; set; }
        public int anColorBack { get; set; }
        public string acIconName { get; set; }
        public int AnActualTimeMin { get; set; }
        public int AnPlannedForDayTimeMin { get; set; }
        public int AnConsideredTimeMin { get; set; }
        /// <summary>
        /// A field of its own; this class does not derive it from the time fields beside it.
        /// </summary>
        public int AnSaldo { get; set; }
        public string AcCurrentStatusCode { get; set; }
        public string AcCurrentStatusName { get; set; }
        public string AcET { get; set; }
        public System.DateTime AdDateStartPlan { get; set; }
        public System.DateTime AdDateEndPlan { get; set; }
        public long AnRowInDay { get; set; }
    }
}
