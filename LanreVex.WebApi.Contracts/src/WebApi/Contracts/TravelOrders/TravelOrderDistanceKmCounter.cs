/*
 * Carries the highest kilometre counter value, nullable so a missing value differs from zero.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders
{
    public class TravelOrderDistanceKmCounter
    {
        public int? MaxStevecKM { get; set; }
    }
}
