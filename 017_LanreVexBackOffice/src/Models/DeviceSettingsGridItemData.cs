namespace LanreVex.BackOffice.Models
{
    /// <summary>One device setting in the settings grid: its key, the label shown and its text value.</summary>
    public class DeviceSettingsGridItemData
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
    }
}
