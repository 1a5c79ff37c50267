/*
 * Carries the outgoing mail server settings used to send email, plus an Error string and an
 * optional company flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CompanyMailData
    {
        public string OutServerService { get; set; }

        public string OutServerClassName { get; set; }

        public string OutServer { get; set; }

        /// <summary>
        /// Port and timeout are plain ints, so they read 0 when not supplied.
        /// </summary>
        public int OutServerPort { get; set; }

        public string OutServerEmailUsername { get; set; }

        public string OutServerEmailPassword { get; set; }

        public int OutServerTimeout { get; set; }

        public bool OutServerUseSASL { get; set; }

        public bool OutServerForceTLS12 { get; set; }

        public bool OutServerUseTLS { get; set; }

        /// <summary>
        /// Unlike the other Use flags, this one is a string rather than a bool.
        /// </summary>
        public string OutServerUseSSLTLS { get; set; }

        public bool OutServerUseEHLO { get; set; }

        public string OutServerOutBox { get; set; }

        public string OutServerInBox { get; set; }

        public string OutServerSender { get; set; }

        public string OutServerSenderName { get; set; }

        public bool OutServerUseSMTPSend { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Nullable, so it has three states: true, false or unset.
        /// </summary>
        public bool? ForCompany { get; set; } 
    }
}
