/*
 * Carries the PrintEngine and PrepareForm flags with a form class name, a report key and a
 * template name.
 */
namespace LanreVex.WFApi.Contracts
{
	public class AbsenceRequest
	{
		public bool PrintEngine { get; set; }
		public bool PrepareForm { get; set; }
		public string FormClassName { get; set; }
		public string ReportKey { get; set; }
		public string FormTemplateName { get; set; }
	}
}
