/*
 * Result of creating a payment order: its key, the amount to pay, success and message, and a flag
 * for an existing payment order.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreatePaymentOrderResponse
    {
        public string PaymentOrderAcKey { get; set; }
        public decimal AmountToPay { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
        public bool HasExistingPaymentOrder { get; set; }
    }
}
