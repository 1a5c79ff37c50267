/*
 * A stock row for one warehouse with the stock, reserved and remaining quantities as decimals.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IdentSearchStockResult
    {
        public int Id { get; set; }
        public string Warehouse { get; set; }
        public decimal Stock { get; set; }
        public decimal Reserved { get; set; }
        public decimal Remains { get; set; }
    }
}
