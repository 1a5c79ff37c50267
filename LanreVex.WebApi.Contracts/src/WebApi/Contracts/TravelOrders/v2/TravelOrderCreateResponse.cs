/*
 * Returns the key assigned to the created travel order.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCreateResponse
    {
        public string AcKey { get; set; }
    }
}
