/*
 * Travel order totals by category in one currency. Each amount is nullable, so an absent total
 * differs from zero.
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
        public decimal? Unpaid { get; set; }
        public string Currency { get; set; }
    }
}
