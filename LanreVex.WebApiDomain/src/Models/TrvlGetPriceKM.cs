/*
 * Carries three nullable decimal price fields, so any of them may be absent.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TrvlGetPriceKM
    {
        public decimal? anPriceKM { get; set; }
        public decimal? anPrice500KM { get; set; }
        public decimal? anLimitPriceKM { get; set; }
    }
}
