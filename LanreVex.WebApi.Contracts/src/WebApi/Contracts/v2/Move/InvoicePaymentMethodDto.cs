
/*
 * Holds a payment method's id, display text and decimal value; InvoiceDto.PaymentMethods holds
 * these.
 */
namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoicePaymentMethodDto
    {
        public string PaymentMethodId { get; set; }
        public string PaymentMethodDisplay { get; set; }
        public decimal value { get; set; }
    }
}
