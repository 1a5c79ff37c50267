/*
 * Backs the measurement unit form with Id, Name, InterCode and an IsEdit flag.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{

	public class MeasurementUnitCreateViewModel
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string InterCode { get; set; }

		public bool IsEdit { get; set; }
	}
}
