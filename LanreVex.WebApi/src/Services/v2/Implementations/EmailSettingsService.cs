/*
 * Builds SMTP and IMAP connection settings from stored mail settings. The raw settings dictionary
 * is mapped by MailServerMapper, and the stored password is passed through
 * PasswordEncrypt.Decrypt. Missing values fall back to empty strings and to port 587 for SMTP or
 * 993 for IMAP.
 */
using LanreVex.WebApi.Contracts.v2.Email;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class EmailSettingsService : IEmailSettingsService
    {
        private readonly ISettingsV2Manager _settingsManager;

        public EmailSettingsService(ISettingsV2Manager settingsManager)
        {
            _settingsManager = settingsManager;
        }

        /// <summary>
        /// Marked async but awaits nothing, so the work runs synchronously and a completed task is
        /// returned.
        /// </summary>
        public async Task<EmailSettings> GetSMTP()
        {
            var dict = _settingsManager.GetMailSettings();
            var mailSettings = MailServerMapper.Map(dict);
            string decryptedPassword = PasswordEncrypt.Decrypt(mailSettings?.SmtpPassword ?? string.Empty);

            return new EmailSettings
            {
                Host = mailSettings?.SmtpServer ?? string.Empty,
                Port = mailSettings?.SmtpPort ?? 587,
                UserName = mailSettings?.SmtpUsername ?? string.Empty,
                Password = decryptedPassword,
                FromEmail = mailSettings?.EmailSender ?? string.Empty,
                SenderName = mailSettings?.FullName ?? string.Empty
            };
        }


        /// <summary>
        /// Mirrors GetSMTP with the IMAP server, port, user and password. The sender address and
        /// name are the same fields for both protocols.
        /// </summary>
        public async Task<EmailSettings> GetIMAP()
        {
            var dict = _settingsManager.GetMailSettings();
            var mailSettings = MailServerMapper.Map(dict);

            string decryptedPassword = PasswordEncrypt.Decrypt(mailSettings?.ImapPassword ?? string.Empty);

            return new EmailSettings
            {
                Host = mailSettings?.ImapServer ?? string.Empty,
                Port = mailSettings?.ImapPort ?? 993,
                UserName = mailSettings?.ImapUsername ?? string.Empty,
                Password = decryptedPassword,
                FromEmail = mailSettings?.EmailSender ?? string.Empty,
                SenderName = mailSettings?.FullName ?? string.Empty
            };
        }


    }
}
