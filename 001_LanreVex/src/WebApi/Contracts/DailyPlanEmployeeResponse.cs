/*
 * Response item pairing a worker string with an icon string for a daily plan.
 */
namespace LanreVex.WebApi.Contracts
{
	public class DailyPlanEmployeeResponse
	{
		public string Worker { get; set; }
		public string Icon { get; set; }
	}
}
