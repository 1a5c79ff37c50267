/*
 * Travel order totals as nullable decimals plus a currency; Total is stored, not computed from the
 * parts here.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders
{
    public class TravelOrderTotalsResponse
    {
        public decimal? Distances { get; set; }
        public decimal? DailyAllows { get; set; }
        public decimal? Expenses { get; set; }
        public decimal? Total { get; set; }
        public decimal? Paid { get; set; }
        public string Currency { get; set; }
    }
}
