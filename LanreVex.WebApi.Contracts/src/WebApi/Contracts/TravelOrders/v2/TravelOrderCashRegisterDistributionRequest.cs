/*
 * Asks for a cash register distribution in the given currency.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCashRegisterDistributionRequest
    {
        public string Currency { get; set; }
    }
}
