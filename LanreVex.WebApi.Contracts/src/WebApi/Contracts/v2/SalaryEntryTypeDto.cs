/*
 * Plain record of AcEt, AcPhase and AcName strings.
 */
namespace LanreVex.WebApi.Contracts.v2
{
	public class SalaryEntryTypeDto
	{
		public string AcEt { get; set; }
		public string AcPhase { get; set; }
		public string AcName { get; set; }
	}
}
