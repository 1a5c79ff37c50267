/*
 * User initialization settings: connection fields, license key, email, country and two bool flags.
 */
namespace LanreVex.Contracts.DataContracts {
    public class InitializationUserData {
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string LicenseKey { get; set; }
        public bool IsCompanyVat { get; set; }
        public bool IsCloud { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
    }

    /// <summary>
    /// Declares string properties named IsCompanyVat and IsCloud that hide the inherited bools.
    /// Code typed as this class reads and writes the strings, while code typed as the base class
    /// reaches the bools.
    /// </summary>
    public class InitializationUserDataEncrypted : InitializationUserData {
        public string IsCompanyVat { get; set; }
        public string IsCloud { get; set; }
        public string DLK { get; set; }
    }

}
