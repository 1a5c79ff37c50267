/*
 * Holds invoice totals as six decimals, each 0 when unset; InvoiceDto and the item responses
 * return it.
 */
namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoiceSumDto
    {
        public decimal DiscountPercent { get; set; }
        public decimal Discount { get; set; }
        public decimal Value { get; set; }
        public decimal Tax { get; set; }
        public decimal TaxIn { get; set; }
        public decimal ForPay { get; set; }
    }
}
