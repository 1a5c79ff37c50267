/*
 * Result of a stock test: the decimal stock and a status string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveTestStockResult
    {
        public decimal Stock { get; set; }
        public string Status { get; set; }
    }
}
