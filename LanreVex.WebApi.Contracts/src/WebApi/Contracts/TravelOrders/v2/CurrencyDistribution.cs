/*
 * One currency and the amount that falls to it.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CurrencyDistribution
    {
        public string Currency { get; set; }
        public decimal Amount { get; set; }
    }
}
