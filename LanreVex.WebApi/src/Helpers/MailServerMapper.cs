using System.Collections.Generic;

namespace LanreVex.WebApi.Helpers
{
    /// <summary>
    /// The stored mail settings that EmailSettingsService reads. Passwords stay encrypted as
    /// stored; ports are null when unset or not a number.
    /// </summary>
    public class MailServerSettings
    {
        public string SmtpServer { get; set; }
        public int? SmtpPort { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public string ImapServer { get; set; }
        public int? ImapPort { get; set; }
        public string ImapUsername { get; set; }
        public string ImapPassword { get; set; }
        public string EmailSender { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>
    /// Reads the setting ids that ISettingsV2Manager.GetMailSettings returns into MailServerSettings.
    /// </summary>
    public static class MailServerMapper
    {
        public static MailServerSettings Map(Dictionary<string, string> settings)
        {
            if (settings == null)
                return null;

            string Value(string id) => settings.TryGetValue(id, out var value) ? value : null;
            int? Port(string id) => int.TryParse(Value(id), out var port) ? port : null;

            return new MailServerSettings
            {
                SmtpServer = Value("VirSMTPServerU"),
                SmtpPort = Port("IntMailPort"),
                SmtpUsername = Value("MailSMTPUser"),
                SmtpPassword = Value("MailSMTPPass"),
                ImapServer = Value("MailIMAPServerU"),
                ImapPort = Port("MailIMAPPort"),
                ImapUsername = Value("MailIMAPUser"),
                ImapPassword = Value("MailIMAPPass"),
                EmailSender = Value("IntMailSender"),
                FullName = Value("IntMailSenderName")
            };
        }
    }
}
