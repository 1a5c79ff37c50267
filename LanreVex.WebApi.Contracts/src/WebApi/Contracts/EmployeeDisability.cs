/*
 * Per-worker record keyed by QId. The period bounds are strings, not dates, and DisableQuota is a
 * flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class EmployeeDisability
    {
        public string Worker { get; set; }
        public int QId { get; set; }
        public string PeriodStart { get; set; }
        public string PeriodEnd { get; set; }
        public bool DisableQuota { get; set; }
        public string DisabilityType { get; set; }
    }
}
