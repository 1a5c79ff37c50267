namespace LanreVex.BackOffice.Models
{
    /// <summary>A cash register device to choose: its document type and the text shown.</summary>
    public class DeviceListData
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
