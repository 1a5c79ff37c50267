/*
 * A Worker with nullable Latitude and Longitude, either of which may be null.
 */
namespace LanreVex.WebApi.Contracts.v2
{
	public class LocationCheckRequest
	{
		public string Worker { get; set; }
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
	}
}
