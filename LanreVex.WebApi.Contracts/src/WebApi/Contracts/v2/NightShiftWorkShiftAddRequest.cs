/*
 * Carries only the AcWorkShift code to add.
 */
namespace LanreVex.WebApi.Contracts.v2
{
	public class NightShiftWorkShiftAddRequest
	{
		public string AcWorkShift { get; set; }
	}
}
