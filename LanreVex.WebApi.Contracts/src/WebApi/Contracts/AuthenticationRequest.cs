/*
 * Defines the login payloads: a base request with credentials, domain, demo flag, a SendTokenTo
 * string and a nested host-support block; a subclass that adds a Token string; and a standalone
 * message carrying only SendTokenTo and Token.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AuthenticationRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        public bool IsDemo { get; set; }

        public string SendTokenTo { get; set; }

        /// <summary>
        /// Stays null when no host-support block is sent.
        /// </summary>
        public HostSupportLogin HostSupport { get; set; }
    }

    public class MFAAuthenticationRequest : AuthenticationRequest
    {
        public string Token { get; set; }
    }

    public class MFAAuthenticationTokenRequest
    {
        public string SendTokenTo { get; set; }

        public string Token { get; set; }
    }

    public class HostSupportLogin
    {
        public string PartnerUser { get; set; }

        public string HostServer { get; set; }

        public string Database { get; set; }

        public string RequestSupportRequestID { get; set; }
    }
}
