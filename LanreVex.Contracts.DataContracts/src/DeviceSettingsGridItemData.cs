namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// One device setting in the settings grid; DisplayName starts as the setting's name and is
    /// replaced by its translation where one exists.
    /// </summary>
    public class DeviceSettingsGridItemData
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
    }
}
