/*
 * Result row for a worker, with name, department, calendar id and type fields, planned, actual and
 * considered time values, an absence value, and a display color and icon. Its numeric fields are
 * nullable, unlike the matching int fields in TimeRecordQuery.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    
    public partial class TimeAttendanceQuery
    {
        public System.Guid ID { get; set; }
        public string AcWorker { get; set; }
        public string AcFirstName { get; set; }
        public string AcLastName { get; set; }
        public string AcWorkerDept { get; set; }
        public string AcCalendarId { get; set; }
        public string AcType2 { get; set; }
        public string AcTypeName { get; set; }
        public Nullable<int> AnPlannedForDayTimeMin { get; set; }
        public Nullable<int> AnActualTimeMin { get; set; }
        public Nullable<int> AnConsideredTimeMin { get; set; }
        public Nullable<int> AnAbsence { get; set; }
        public Nullable<int> AnColorBack { get; set; }
        public string AcIconName { get; set; }
        public string AcET { get; set; }
    }
}
