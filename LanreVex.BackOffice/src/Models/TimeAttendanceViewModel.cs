/*
 * Bundles what a time-attendance page shows: recorded and planned time records, the view response,
 * the record modal, the filter request and the filter dropdown data.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using TimeRecordResponse = LanreVex.WebApi.Contracts.TimeRecordResponse;

namespace LanreVex.BackOffice.Models
{
    public class TimeAttendanceViewModel
    {
        public IEnumerable<TimeRecordResponse> TimeAttendances { get; set; }
        public IEnumerable<TimeRecordResponse> PlannedTimeRecords { get; set; }
        public TimeAttendanceViewResponse TimeAttendancesViewResponse { get; set; }
        public TimeRecordModalViewModel TimeRecordModalViewModel { get; set; }
        public TimeRecordFilterRequest FilterRequest { get; set; }
        [System.Obsolete("TimeRecordsFilterData is obsolete, TimeAttendanceFilterData provides all the necessary data.")]
        public TimeRecordsFilterData TimeRecordsFilterData { get; set; }
        public TimeAttendanceFilterData TimeAttendanceFilterData { get; set; }
    }
}
