/*
 * Work-shift record with int AnBegin and AnEnd, nullable insert and change stamps (AdTimeIns,
 * AnUserIns, AdTimeChg, AnUserChg), an optional AnColor, and AcEt and AcHolidayEt strings.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
	public class SetWorkShift
	{
		public int AnQid { get; set; }
		public string AcWorkShift { get; set; }
		public string AcName { get; set; }
		public DateTime? AdTimeIns { get; set; }
		public int? AnUserIns { get; set; }
		public DateTime? AdTimeChg { get; set; }
		public int? AnUserChg { get; set; }
		public int AnBegin { get; set; }
		public int AnEnd { get; set; }
		public int? AnColor { get; set; }
		public string AcEt { get; set; }
		public string AcHolidayEt { get; set; }
	}
}
