namespace LanreVex.WebApi.Contracts.v2.CompanySettingsV2
{
    /// <summary>
    /// The company's password, auto-logout and MFA token settings.
    /// </summary>
    public class CompanySecuritySettings
    {
        public int PasswordEntropy { get; set; }
        public int MinPasswordLength { get; set; }
        public int? AutoLogout { get; set; }
        public int PasswordValidity { get; set; }
        public int PasswordExpirationAlert { get; set; }
        public decimal? MfaTokenValidity { get; set; }
        public byte? MfaTokenLength { get; set; }
    }

    public class CompanySecuritySettingsUpdate : CompanySecuritySettings
    {
    }

    public class CompanySettingsSecurityData
    {
        public CompanySecuritySettings Security { get; set; }
    }

    /// <summary>
    /// Security settings whose MFA change must first be confirmed by a token.
    /// </summary>
    public class CompanySecuritySettingsUpdateMfaAuth
    {
        public CompanySecuritySettingsUpdate Dto { get; set; }
        public MfaV2ValidateToken MfaRequest { get; set; }
    }

    public class CompanySecurityMfaValidityReq
    {
        public byte? MfaTokenLength { get; set; }
        public decimal? MfaTokenValidity { get; set; }
        public MfaV2ValidateToken MfaRequest { get; set; }
    }

    /// <summary>
    /// The connection settings shared by the company's mail servers.
    /// </summary>
    public class CompanyServerPop3
    {
        public string Name { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int? Port { get; set; }
        public int? Timeout { get; set; }
        public bool UseSasl { get; set; }
        public string UseTlsSsl { get; set; }
        public bool ForceTls1_2 { get; set; }
    }

    public class CompanyServerSmtp : CompanyServerPop3
    {
        public bool UseEhlo { get; set; }
        public bool UsePop3User { get; set; }
    }

    public class CompanyServerImap : CompanyServerPop3
    {
        public string Inbox { get; set; }
        public string Outbox { get; set; }
        public bool UsePop3User { get; set; }
        public bool UseSmtp { get; set; }
    }

    public class CompanyServerOutClient
    {
        public string Server { get; set; }
        public string ServerType { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int? Port { get; set; }
        public int? Timeout { get; set; }
        public bool UseSasl { get; set; }
        public string UseTlsSsl { get; set; }
        public bool ForceTls1_2 { get; set; }
        public bool UseEhlo { get; set; }
        public string Charset { get; set; }
        public string EmailSender { get; set; }
        public string FullName { get; set; }
        public string Inbox { get; set; }
        public string Outbox { get; set; }
    }

    public class CompanySettingsServers
    {
        public CompanyServerOutClient outClient { get; set; }
    }
}
