namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillPaymentMethodDto
    {
        public string PaymentMethodId { get; set; }
        public string Name { get; set; }
    }
}
