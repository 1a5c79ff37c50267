namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillDeliveryDto
    {
        public string DeliveryType { get; set; }
        public string DeliveryPlace { get; set; }
    }
}
