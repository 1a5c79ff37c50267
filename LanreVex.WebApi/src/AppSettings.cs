namespace LanreVex.WebApi
{
    public class AppSettings
    {

        public string Secret { get; set; }

        public string Issuer { get; set; }

        public int TokenValidityHours { get; set; }


        public string WFApiUrl { get; set; }

        public string WFApiUrl2 { get; set; }


        public string TaldalixApiUrl { get; set; }

        public string TaldalixTalvaNixApiUrl { get; set; }


        public string FiscalUrl { get; set; }



        public string PaNewsApiUrl { get; set; }

        public string ReportingPath { get; set; }


        /// <summary>
        /// The super user credentials are held here with the other settings.
        /// </summary>
        public string SuperUserName { get; set; }


        public string SuperUserPassword { get; set; }

        /// <summary>
        /// Session length in minutes; TokenValidityHours is a separate setting in hours.
        /// </summary>
        public int SessionMinutes { get; set; }

        public bool LogPaas { get; set; }

        public string DefaultLanguage { get; set; }

        /// <summary>
        /// Nullable, so an absent setting stays null rather than becoming zero.
        /// </summary>
        public int? encryptedPassword { get; set; }

        public int? encryptedSuperUserPassword { get; set; }

        public string MFAApiUrl { get; set; }

        public string ObvoVoApiUrl { get; set; }

        public string CompRegUrl { get; set; }

        public string FtsUrl { get; set; }

        public bool IsHost { get; set; }

        public string SendToTestMail { get; set; }

        public SmtpConfig SmtpConfig { get; set; }

        public SiteConfig SiteConfig { get; set; }

        /// <summary>
        /// On unless the settings turn it off, so a failed login is checked for a host blockade.
        /// </summary>
        public bool BlockadeCheck { get; set; } = true;
        public string ImportDataDir { get; set; }


        /// <summary>
        /// These four values are sent with each company register request as branch, username,
        /// password and serial number.
        /// </summary>
        public string AjpesBranch { get; set; }
        public string AjpesUsername { get; set; }
        public string AjpesPassword { get; set; }
        public string AjpesSerialNo { get; set; }
    }

    /// <summary>
    /// The SMTP server through which the WebApi sends its own mail (password reset).
    /// </summary>
    public class SmtpConfig
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string SenderAddress { get; set; }
    }

    /// <summary>
    /// The localization of the databases this API serves; a login into a database of another
    /// country is refused.
    /// </summary>
    public class SiteConfig
    {
        public string DatabaseLocalization { get; set; }
    }
}
