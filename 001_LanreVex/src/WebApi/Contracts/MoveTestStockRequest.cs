/*
 * Stock test request: ident, warehouse, document key and the decimal quantity it concerns.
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
}
