/*
 * Holds the data shapes for time recording: single records, entry type settings, list filters,
 * open-record state, absence approvals, response rows, totals and workplace registration. All are
 * plain settable properties; only TimeRecordFilterRequest has a constructor, which fills default
 * dates and empty lists. Non-nullable DateTime, TimeSpan and int fields read as DateTime.MinValue,
 * zero and 0 when not set, so they cannot show that a value is missing, unlike their nullable
 * neighbors.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TimeRecord
    {
        public int AnId { get; set; }
        /// <summary>
        /// Nullable, so a record may lack one or both bounds.
        /// </summary>
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Type { get; set; }
        public string TypeName { get; set; }
        public string Department { get; set; }
        public int AnQId { get; set; }
        public bool IsHoliday { get; set; }
        public string ColorText { get; set; }
        public string ColorBackground { get; set; }
        public bool Finished { get; set; }
        public string Icon { get; set; }
        public string Note { get; set; }
        
        /// <summary>
        /// TimeSpan defaults to zero, so an unset start or end time looks the same as midnight.
        /// </summary>
        public TimeSpan TimeStart { get; set; }
        public TimeSpan TimeEnd { get; set; }
        public bool SaveManualRecord { get; set; }
        public DateTime? Date { get; set; }

        public string Worker { get; set; }
        public bool IsAbsence { get; set; }

        public string Operation { get; set; }
        /// <summary>
        /// Workers holds several strings beside the single Worker string, and nothing here relates
        /// the two.
        /// </summary>
        public IEnumerable<string> Workers { get; set; }

        public string CalendarId { get; set; }

        public string CostDrv { get; set; }

        public string Status { get; set; }

    }

    public class TimeRecordEntryTypeGroup
    {
        public string EntryType { get; set; }
        public string Group { get; set; }
        public int AnQid { get; set; }
        public int LunchAfterStart { get; set; }
        public int LunchBefore { get; set; }
        public int MaxTimeAccount { get; set; }
        /// <summary>
        /// Only MaxPauses is nullable in this class, so null stays distinct from 0.
        /// </summary>
        public int? MaxPauses { get; set; }
        public int PauseDuration { get; set; }
        public int PauseMaxDurationDay { get; set; }

    }

    public class TimeRecordFilterRequest
    {
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public string Keywords { get; set; }
        public List<string> Departments { get; set; }
        public string Period { get; set; }
        public List<string> WorkObligations { get; set; }
        public List<string> Workers { get; set; }
        public List<string> EmploymentStatuses { get; set; }
        public List<string> WorkingStatuses { get; set; }
        public List<string> CostDrivers { get; set; }
        public bool IsAttendanceReport { get; set; }
        public bool IsWorkerFromAttendence { get; set; }
        public string WorkerFromAttendence { get; set; }

        /// <summary>
        /// FilterDateFrom and FilterDateTo are bools kept beside the dates and default to false.
        /// </summary>
        public bool FilterDateFrom { get; set; }
        public bool FilterDateTo { get; set; }

        public TimeRecordFilterRequest()
        {
            // Starts the range at midnight on the first day of the current month and ends it at
            // the current time; called on the 15th at 14:30, the range runs from the 1st at 00:00
            // to the 15th at 14:30.
            DateStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateEnd = DateTime.Now;

            // Lists start empty rather than null, so values can be added to them without a null
            // check.
            WorkObligations = new List<string>();
            Departments = new List<string>();
            EmploymentStatuses = new List<string>();
            WorkingStatuses = new List<string>();
            Workers = new List<string>();
            CostDrivers = new List<string>();
        }

    }

    public class TimeRecordOpenRecordType
    {
        public bool InProgress { get; set; }
        /// <summary>
        /// Held as an int, so the largest value is 2,147,483,647 ms, about 24.8 days.
        /// </summary>
        public int Milliseconds { get; set; }
        public string CalendarType { get; set; }
    }

    public class CalendarApprove
    {
        public int AnQId { get; set; }
        public string Worker { get; set; }
        public string Leader { get; set; }
        public string TypeOfRequest { get; set; }
        public string AbsenceType { get; set; }
        /// <summary>
        /// Both ends of the requested period may be null.
        /// </summary>
        public DateTime? DateTimeFrom { get; set; }
        public DateTime? DateTimeTo { get; set; }
        public string WorkerComment { get; set; }
        public string LeaderComment { get; set; }
        public string Status { get; set; }
        public DateTime? RequestDateTime { get; set; }
    }

    public class TimeRecordResponse
    {
        public int AnQId { get; set; }
        public string Worker { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string WorkerDept { get; set; }
        public string CalendarId { get; set; }
        public string CalendarDept { get; set; }
        public string CostDrv { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Note { get; set; }
        public string BackgroundColor { get; set; }
        public string IconName { get; set; }
        public int ActualTimeMin { get; set; }
        public int PlannedForDayTimeMin { get; set; }
        public int ConsideredTimeMin { get; set; }
        public int Saldo { get; set; }
        public bool IsAbsence { get; set; }
        public string CurrentStatusCode { get; set; }
        public string CurrentStatusName { get; set; }
        /// <summary>
        /// DateStartPlan and DateEndPlan are non-nullable, unlike DateStart and DateEnd.
        /// </summary>
        public DateTime DateStartPlan { get; set; }
        public DateTime DateEndPlan { get; set; }
        public long RowInDay { get; set; }
        public string Job { get; set; }
        public string ET { get; set; }
    }

    public class TimeRecordTotal
    {
        public int Actual { get; set; }
        public int ActualWithoutAbsence { get; set; }
        public int Considered { get; set; }
        public int Planned { get; set; }
        public int Absence { get; set; }
        public int Saldo { get; set; }
        /// <summary>
        /// Leave-day counts are plain ints, and nothing in this class computes RemainingLeaveDays
        /// from the others.
        /// </summary>
        public int GrantedLeaveDays{ get; set; }
        public int UsedLeaveDays{ get; set; }
        public int RemainingLeaveDays { get; set; }
        public int AlreadyUsedLeaveDays { get; set; }
        public int PlannedLeaveDays { get; set; }
        public int TotalLeaveDays { get; set; }
        
    }

    public class WorkPlaceRegistrationRequest
    {
        public string WorkPlaceId { get; set; }
    }
}
