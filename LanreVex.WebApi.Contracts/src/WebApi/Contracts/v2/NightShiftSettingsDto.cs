/*
 * Night-shift settings in which every value is nullable or a string, so an unset setting stays
 * distinguishable from false or zero.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
	public class NightShiftSettingsDto
	{
		public string AcNightShift { get; set; }
		public string AcNightShiftExcept { get; set; }
		public DateTime? AdNightWorkFrom { get; set; }
		public DateTime? AdNightWorkTo { get; set; }
		public byte? AnCalendarRefPeriod { get; set; }
		public string AcCalendarRefPeriodStart { get; set; }
		public bool? LocationRestriction { get; set; }
	}
}
