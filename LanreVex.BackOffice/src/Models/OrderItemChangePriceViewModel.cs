/*
 * Carries AcKey, AnNo and a decimal Price for one order item price change.
 */
namespace LanreVex.BackOffice.Models
{
    public class OrderItemChangePriceViewModel
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public decimal Price { get; set; }
    }
}
