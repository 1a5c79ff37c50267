/*
 * Holds one count, InProgress, which defaults to 0 when not set.
 */
namespace LanreVex.WebApi.Contracts.WorkHours
{
    public class CalendarApproveStatusNumber
    {
        public int InProgress { get; set; }
    }
}
