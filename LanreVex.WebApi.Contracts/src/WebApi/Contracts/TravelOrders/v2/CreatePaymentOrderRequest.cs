/*
 * Input for creating a payment order: creditor and debitor bank account numbers, a payment
 * reference code, and a reference with extra text.
 */
namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreatePaymentOrderRequest
    {
        public int? CreditorBankAccountNo { get; set; }
        public string PaymentReferenceCode { get; set; }
        public int? DebitorBankAccountNo { get; set; }
        public string ReferenceCode { get; set; }
        public string ReferenceAdditionalText { get; set; }
    }
}
