/*
 * Work-shift row with int AnBegin and AnEnd, plus AcCalcBegin and AcCalcEnd strings.
 */
namespace LanreVex.WebApi.Contracts.v2
{
	public class NightShiftWorkShiftDto
	{
		public int AnQid { get; set; }
		public string AcWorkShift { get; set; }
		public string AcName { get; set; }
		public int AnBegin { get; set; }
		public int AnEnd { get; set; }
		public string AcCalcBegin { get; set; }
		public string AcCalcEnd { get; set; }
	}
}
