/*
 * Groups a price, the price with VAT, VAT, discount and currency, without calculating any of them.
 */
namespace LanreVex.BackOffice.Models
{
    public class WholesalePriceViewModel
    {
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public decimal Discount { get; set; }
        public string Currency { get; set; }
    }
}
