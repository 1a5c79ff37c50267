/*
 * One measurement unit as shown: Id, Name and InterCode strings.
 */
namespace LanreVex.BackOffice.Models
{
	public class MeasurementUnitViewModel
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string InterCode { get; set; }
	}
}
