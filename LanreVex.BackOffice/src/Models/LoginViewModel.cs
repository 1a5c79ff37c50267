/*
 * Carries the login form and what the login page shows around it: credentials, remember-me and
 * return URL, licence and blockade state, database-upgrade and host-upgrade notices, the
 * authentication type, and fields for a host-support sign-in.
 */
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    public class LoginViewModel
    {
        public string DomainName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
        public string ReturnUrl { get; set; }
        public bool Blockade { get; set; }
        public string ActivateUserLicense { get; set; }
        public string PoaApplicationName { get; set; }
        public bool IsDbUpgrade { get; set; }
        public bool AllowHostSupportLogin { get; set; }
        public int LicenceError { get; set; }
        public string LicenceDomain { get; set; }
        public HostUpgradeNotification HostUpgradeNotification { get; set; }
        public AuthenticationType AuthenticationType { get; set; }

        /// <summary>
        /// Host-support fields sit beside AllowHostSupportLogin as plain strings, with no
        /// validation in this model.
        /// </summary>
        public string HostSupportCompany { get; set; }
        public string HostSupportServer { get; set; }
        public string HostSupportDatabase { get; set; }
        public string HostSupportRequestID { get; set; }
        public string HostSupportPartnerUser { get; set; }
    }
}
