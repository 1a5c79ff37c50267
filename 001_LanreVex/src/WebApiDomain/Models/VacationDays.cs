/*
 * Carries used and free day counts; neither is derived from the other here.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class VacationDays
    {
        public int UsedDays { get; set; }
        public int FreeDays { get; set; }
    }
}
