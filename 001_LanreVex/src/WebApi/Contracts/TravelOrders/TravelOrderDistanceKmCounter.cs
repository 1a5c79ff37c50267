/*
 * Holds one nullable counter value, so null stays distinct from zero.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders
{
    public class TravelOrderDistanceKmCounter
    {
        public int? MaxStevecKM { get; set; }
    }
}
