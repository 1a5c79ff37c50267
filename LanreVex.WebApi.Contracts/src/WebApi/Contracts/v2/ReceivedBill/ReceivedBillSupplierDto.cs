namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillSupplierDto
    {
        public string SupplierId { get; set; }
        public string Name { get; set; }
    }
}
