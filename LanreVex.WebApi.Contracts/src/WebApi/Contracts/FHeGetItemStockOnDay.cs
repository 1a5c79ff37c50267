/*
 * Wraps one decimal anStock value as a result row.
 */
namespace LanreVex.WebApi.Contracts
{
    public class FHeGetItemStockOnDay
    {
        public decimal anStock { get; set; }
    }
}
