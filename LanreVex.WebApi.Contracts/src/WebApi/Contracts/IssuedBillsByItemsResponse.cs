/*
 * One row of issued bills summed per item and keyed by Ident, with the measurement unit, quantity,
 * and totals without VAT, with VAT and of VAT.
 */
namespace LanreVex.WebApi.Contracts
{
    public class IssuedBillsByItemsResponse
    {
        public string Ident { get; set; }
        public string Name { get; set; }
        public string MeasUnit { get; set; }
        public decimal Quantity { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal TotalPriceWithVAT { get; set; }
        public decimal TotalVAT { get; set; }
    }
}
