/*
 * Three nullable kilometre prices; null marks a price that is not set.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderDistancePriceKm
    {
        public decimal? anPriceKM { get; set; }
        public decimal? anPrice500KM { get; set; }
        public decimal? anLimitPriceKM { get; set; }
    }
}
