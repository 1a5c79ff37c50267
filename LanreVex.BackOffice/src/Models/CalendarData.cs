/*
 * Groups employee calendar entries and fixed assets as two enumerables, both null until assigned.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class CalendarData
	{
		#region Properties

		public IEnumerable<PaEmployeeCalendarData> Workers { get; set; }

		public IEnumerable<FixedAsset> FixedAssets { get; set; }
		#endregion
	}
}
