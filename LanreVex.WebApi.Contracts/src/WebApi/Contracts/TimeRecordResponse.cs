/*
 * Describes time records. TimeRecordResponse holds one entry with worker, type, time and status
 * fields, and TimeRecordTotal holds int totals alongside Ac-prefixed and Year-prefixed string
 * fields. Both are plain property bags with no logic.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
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
        /// <summary>
        /// DateStart, DateEnd and the Plan variants below are nullable, so any of these bounds may
        /// be absent.
        /// </summary>
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Note { get; set; }
        public string BackgroundColor { get; set; }
        public string IconName { get; set; }
        public string IconBinary { get; set; }
        /// <summary>
        /// The three Min-suffixed values and Saldo are plain ints that read 0 when unset.
        /// </summary>
        public int ActualTimeMin { get; set; }
        public int PlannedForDayTimeMin { get; set; }
        public int ConsideredTimeMin { get; set; }
        public int Saldo { get; set; }
        public bool IsAbsence { get; set; }
        public string CurrentStatusCode { get; set; }
        public string CurrentStatusName { get; set; }
        public DateTime? DateStartPlan { get; set; }
        public DateTime? DateEndPlan { get; set; }
        /// <summary>
        /// RowInDay is a long, unlike the int fields above.
        /// </summary>
        public long RowInDay { get; set; }
        public string Job { get; set; }
        public string ET { get; set; }
        public string Location { get; set; }
    }
    
    public class TimeRecordTotal
    {
        /// <summary>
        /// Every numeric total here is a non-nullable int, so unset totals read 0.
        /// </summary>
        public int Actual { get; set; }
        public int ActualWithoutAbsence { get; set; }
        public int Considered { get; set; }
        public int Planned { get; set; }
        public int Absence { get; set; }
        public int Saldo { get; set; }
        public int GrantedLeaveDays { get; set; }
        public int UsedLeaveDays { get; set; }
        public int RemainingLeaveDays { get; set; }
        public int AlreadyUsedLeaveDays { get; set; }
        public int PlannedLeaveDays { get; set; }
        public int TotalLeaveDays { get; set; }
        public string WorkerCode { get; set; }

        public int OvertimeMin { get; set; }
        /// <summary>
        /// The Ac and Year string fields are separate from the int totals, and nothing in this type
        /// derives one from the other.
        /// </summary>
        public string AcTotalPlan { get; set; }
        public string AcTotal { get; set; }
        public string AcTotalValid { get; set; }
        public string AcTotalAbsence { get; set; }
        public string AcOvertime { get; set; }
        public string AcSaldo { get; set; }
        public string YearAcTotalPlan { get; set; }
        public string YearAcTotal { get; set; }
        public string YearAcSaldo { get; set; }
    }
}
