/*
 * Bundles the filter data, the vacation rows and the grid settings that a vacation calculation
 * view needs; it has no behaviour.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class CalculateVacationViewModel
	{
		public CalculateVacationFilterData FilterData { get; set; }

		public IEnumerable<PrsnVacation> Vacations { get; set; }

		public IEnumerable<UserGridSettings> GridSettings { get; set; }
	}
}
