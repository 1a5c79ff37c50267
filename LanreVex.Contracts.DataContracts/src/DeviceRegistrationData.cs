/*
 * Holds a device's description, password and identifier, each as a plain string.
 */
namespace LanreVex.Contracts.DataContracts {
    public class DeviceRegistrationData {
        public string Description { get; set; }
        public string Password { get; set; }
        public string Identifier { get; set; }
    }
}
