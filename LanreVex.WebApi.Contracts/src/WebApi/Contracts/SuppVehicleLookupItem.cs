namespace LanreVex.WebApi.Contracts
{
    public class SuppVehicleLookupItem
    {
        public string Key { get; set; }
        public string InventNum { get; set; }
        public string Name { get; set; }
    }
}
