/*
 * Identifier, license key and cloud flag for an update, with ForceNewDevices false unless a caller
 * sets it.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class InitializationUpdateData
    {
        public string Identifier { get; set; }
        public string LicenseKey { get; set; }
        public bool IsCloud { get; set; }
        public bool ForceNewDevices { get; set; } = false;
    }
}
