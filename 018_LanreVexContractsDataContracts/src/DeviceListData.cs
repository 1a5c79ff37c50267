namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// A device (document type) offered in a list: its id and its shown name.
    /// </summary>
    public class DeviceListData
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
