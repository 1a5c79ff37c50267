/*
 * Plain data holder with two settable string properties, Worker and Icon.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class DailyPlanEmployeeResponse
    {
        public string Worker { get; set; }
        public string Icon { get; set; }
    }
}
