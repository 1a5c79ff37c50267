namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillWarehouseDto
    {
        public string WarehouseId { get; set; }
        public string WarehouseName { get; set; }
    }
}
