/*
 * Report row pairing a payment method with an integer count and its net and gross totals.
 */
namespace LanreVex.Contracts.DataContracts.Reports
{
    public class IssuedBillsByPaymentMethodData
    {
        public string? PaymentMethod { get; set; }
        public int Quantity { get; set; }
        public decimal ValueWithoutTax { get; set; }
        public decimal ValueWithTax { get; set; }
    }
}
