/*
 * Connection and sender settings for one mail account: server, port, credentials, timeout,
 * security switches, outbox and inbox names, and sender identity. Error carries failure text, and
 * ForCompany is nullable so that unset differs from false.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaUserMailData
    {
        public string Service { get; set; }
        public string ClassName { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public string EmailUsername { get; set; }
        public string EmailPassword { get; set; }
        public int Timeout { get; set; }
        public bool UseSASL { get; set; }
        public bool ForceTLS12 { get; set; }
        public bool UseTLS { get; set; }
        /// <summary>
        /// A string, unlike the bool UseTLS and ForceTLS12 flags.
        /// </summary>
        public string UseSSLTLS { get; set; }
        public bool UsePOP3Login { get; set; }
        public bool UseEHLO { get; set; }
        public string OutBox { get; set; }
        public string InBox { get; set; }
        public string Sender { get; set; }
        public string SenderName { get; set; }
        public bool UseSMTPSend { get; set; }
        public string Error { get; set; }
        public bool? ForCompany { get; set; }
    }
}
