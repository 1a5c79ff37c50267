/*
 * Returns decimal stock and reserved quantities with a status string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class OrderStockRes
    {
        public decimal Stock { get; set; }

        public decimal Reserved { get; set; }

        public string Status { get; set; }
    }
}
