/*
 * Pairs an old and a new AcWorkShift code.
 */
namespace LanreVex.WebApi.Contracts.v2
{
	public class NightShiftWorkShiftUpdateRequest
	{
		public string OldAcWorkShift { get; set; }
		public string NewAcWorkShift { get; set; }
	}
}
