/*
 * One attendance row for each worker and calendar entry, with its type, times, colours and status,
 * and a view type that pairs those rows with a TimeRecord list.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TimeAttendanceResponse
    {
        public string Worker { get; set; }

        public string WorkerDept { get; set; }

        public string CalendarId { get; set; }

        public string Type2 { get; set; }

        public string TypeName { get; set; }

        /// <summary>
        /// Planned, actual and considered time are three separate ints, and none is computed from
        /// the others here.
        /// </summary>
        public int PlannedForDayTimeMin { get; set; }

        public int ActualTimeMin { get; set; }

        public int ConsideredTimeMin { get; set; }

        /// <summary>
        /// Absence is an int, not a flag.
        /// </summary>
        public int Absence { get; set; }

        public string ColorBack { get; set; }

        public string IconName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string CurrentStatusCode { get; set; }

        public string CurrentStatusName { get; set; }

        public string Note { get; set; }
    }

    /// <summary>
    /// Both lists start null.
    /// </summary>
    public class TimeAttendanceViewResponse
    {
        public List<TimeAttendanceResponse> TimeAttendances { get; set; }
        public List<TimeRecord> Records { get; set; }
    }
}
