/*
 * Pairs an id with a nullable price; null means no price.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderPriceKM
    {
        public int anQId { get; set; }
        public decimal? anPriceTo { get; set; }
    }
}
