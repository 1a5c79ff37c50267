/*
 * Holds the totals shown under a worker's time records. Planned, actual and considered hours and
 * Saldo are preformatted strings, and the leave-day counts are integers; nothing here derives one
 * count from the others.
 */
namespace LanreVex.BackOffice.Models
{
    public class TimeRecordFooter
    {
        public string TotalPlanHours { get; set; }
        public string ActualHours { get; set; }
        public string ConsideredHours { get; set; }
        public string Saldo { get; set; }
        public int GrantedLeaveDays { get; set; }
        public int UsedLeaveDays { get; set; }
        public int RemainingLeaveDays { get; set; }
        public int AlreadyUsedLeaveDays { get; set; }
        public int PlannedLeaveDays { get; set; }
        public int TotalLeaveDays { get; set; }
        public string WorkerCode { get; set; }
    }
}
