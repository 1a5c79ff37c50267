/*
 * One time record for the exports: worker code and names, optional start and end, type code and
 * name, actual, considered and planned minutes, calendar and cost driver, note, status, and
 * whether it is an absence. Durations are whole minutes stored as int.
 */
using System;

namespace SELTATIX.Exports.Models
{
    public class ExportTimeRecordResponse
    {
        public string Worker { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        public int ActualTimeMin { get; set; }
        public int ConsideredTimeMin { get; set; }
        public string CalendarDept { get; set; }
        public string CostDrv { get; set; }
        public string Note { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string WorkerDept { get; set; }
        public int PlannedForDayTimeMin { get; set; }
        public bool IsAbsence { get; set; }
        public string CurrentStatusName { get; set; }
        public string CalendarId { get; set; }
    }
}
