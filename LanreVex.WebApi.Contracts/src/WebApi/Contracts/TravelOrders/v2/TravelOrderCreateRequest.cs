/*
 * Pairs a new travel order header with one distance entry.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCreateRequest
    {
        public TravelOrder TravelOrder { get; set; }
        public TravelOrderDistance Distance { get; set; }
    }
}
