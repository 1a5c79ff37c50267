/*
 * Result of changing an order. It holds the document keys and decimal amounts: value, amount for
 * pay, discount and its percent, VAT, calculated sum and currency value. It also carries an error
 * text, a flag for removing the order from the calendar, a fiscalization flag and the changed
 * PaOrderItem.
 */
namespace LanreVex.WebApi.Contracts
{
    public class OrderChangeResponse
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public decimal Value { get; set; }
        public decimal ForPay { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal VAT { get; set; }
        public decimal CalcSum { get; set; }
        public decimal CurrencyValue { get; set; }
        public string Error { get; set; }
        public bool DeleteOrderFromCalendar { get; set; }
        public bool CanFiscalize { get; set; }
        public PaOrderItem Item { get; set; }
    }
}
