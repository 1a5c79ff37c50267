/*
 * Request to test a quantity of an item against warehouse stock for a document, and its result
 * with stock and status.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveTestStockRequest
    {
        public string Ident { get; set; }
        public string Warehouse { get; set; }
        public string AcKey { get; set; }
        public decimal Qty { get; set; }
    }

    public class MoveTestStockResult
    {
        public decimal Stock { get; set; }
        public string Status { get; set; }
    }
}
