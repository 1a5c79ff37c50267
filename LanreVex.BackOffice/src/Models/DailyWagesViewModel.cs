/*
 * Extends the grid column filter model with a list of mileage entries.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class DailyWagesViewModel : GridColumnFilterModel
	{
		public List<Mileage> Mileage { get; set; }
	}
}
