/*
 * One named configuration value for a device, stored as text and grouped by ConfigurationGroup.
 */
namespace LanreVex.WebApi.Contracts.Sync
{
    public class AndroidConfigurationData
    {
        public string Name { get; set; }
        public string TextValue { get; set; }
        public string DeviceUId { get; set; }
        public string ConfigurationGroup { get; set; }
        public string Description { get; set; }
    }
}
