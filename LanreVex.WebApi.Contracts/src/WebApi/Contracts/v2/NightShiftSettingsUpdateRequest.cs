/*
 * Has the same fields as NightShiftSettingsDto except AcNightShiftExcept. All of them are
 * nullable, so null can stand for a value not supplied.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
	public class NightShiftSettingsUpdateRequest
	{
		public string AcNightShift { get; set; }
		public DateTime? AdNightWorkFrom { get; set; }
		public DateTime? AdNightWorkTo { get; set; }
		public byte? AnCalendarRefPeriod { get; set; }
		public string AcCalendarRefPeriodStart { get; set; }
		public bool? LocationRestriction { get; set; }
	}
}
