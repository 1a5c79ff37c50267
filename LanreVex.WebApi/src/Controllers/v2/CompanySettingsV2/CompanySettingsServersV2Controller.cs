/*
 * Exposes the company's mail server settings and a connection test. Get answers with an outgoing
 * client object filled with empty strings, nulls and false rather than stored values.
 * TestConnection and the private helpers call the mailbox client with data built from the current
 * user and the session cache, each passing a service key. The helpers map the mail data returned
 * for the pop3, smtp and imap keys into protocol-specific settings objects. GetSender returns the
 * raw data for the info key.
 */
namespace LanreVex.WebApi.Controllers.v2.CompanySettingsV2
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
    using LanreVex.WebApi.Security;
    using LanreVex.WFApi.Contracts;
    using LanreVex.WFClient.Interfaces;
    using WebApi.Helpers;

    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/company-settings/servers")]
    public class CompanySettingsServersV2Controller : ControllerBase
    {
        private readonly IWFApiMailboxClient _mailboxClient;
        /// <summary>
        /// On every call, WFApiData combines the session cache with the current user to build the
        /// data the mailbox client receives.
        /// </summary>
        private readonly ISessionCache _sessionCache;

        public CompanySettingsServersV2Controller(IWFApiMailboxClient mailboxClient, ISessionCache sessionCache)
        {
            _mailboxClient = mailboxClient;
            _sessionCache = sessionCache;
        }

        [HttpGet]
        public async Task<CompanySettingsServers> Get()
        {
            // Every field is a fixed default, with strings empty, Port and Timeout null and flags
            // false; no call is made to the mailbox client.
            return new CompanySettingsServers()
            {
                outClient = new CompanyServerOutClient()
                {
                    ForceTls1_2 = false,
                    Password = "",
                    Port = null,
                    Timeout = null,
                    Username = "",
                    UseSasl = false,
                    UseTlsSsl = "",
                    UseEhlo = false,
                    Charset = "",
                    EmailSender = "",
                    FullName = "",
                    Inbox = "",
                    Outbox = "",
                    Server = "",
                    ServerType = "",
                },
            };
        }

        [HttpPost("test-connection")]
        public async Task<ActionResult<TestConnectionResult>> TestConnection(string service)
        {
            // The service name from the request is forwarded unchanged, and the mailbox client's
            // result is returned as the action's value.
            return await _mailboxClient.TestServerConnection(User.WFApiData(_sessionCache), service, true);
        }

        /// <summary>
        /// Returns the mail data for the info key without mapping it to a settings object.
        /// </summary>
        private async Task<UserMailData> GetSender()
        {
            return await _mailboxClient.GetMailData(User.WFApiData(_sessionCache), "info", true);
        }

        private async Task<CompanyServerPop3> GetPop3Settings()
        {
            var data = await _mailboxClient.GetMailData(User.WFApiData(_sessionCache), "pop3", true);
            // Fields are copied across, with server mapped to Name, forceTLS12 to ForceTls1_2 and
            // useSSLTLS to UseTlsSsl.
            return new CompanyServerPop3()
            {
                ForceTls1_2 = data.forceTLS12,
                Name = data.server,
                Password = data.username,
                Port = data.port,
                Timeout = data.timeout,
                Username = data.username,
                UseSasl = data.useSASL,
                UseTlsSsl = data.useSSLTLS,
            };
        }

        private async Task<CompanyServerSmtp> GetSmtpSettings()
        {
            var data = await _mailboxClient.GetMailData(User.WFApiData(_sessionCache), "smtp", true);
            // Uses the same mapping as the POP3 settings, plus the EHLO flag and the flag for
            // whether the POP3 login is used.
            return new CompanyServerSmtp()
            {
                ForceTls1_2 = data.forceTLS12,
                Name = data.server,
                Password = data.username,
                Port = data.port,
                Timeout = data.timeout,
                Username = data.username,
                UseSasl = data.useSASL,
                UseTlsSsl = data.useSSLTLS,
                UseEhlo = data.useEHLO,
                UsePop3User = data.usePOP3Login,
            };
        }

        private async Task<CompanyServerImap> GetImapSettings()
        {
            var data = await _mailboxClient.GetMailData(User.WFApiData(_sessionCache), "imap", true);
            // Adds the inbox and outbox names, the POP3 login flag and the flag for sending
            // through SMTP to the shared fields.
            return new CompanyServerImap()
            {
                ForceTls1_2 = data.forceTLS12,
                Name = data.server,
                Password = data.username,
                Port = data.port,
                Timeout = data.timeout,
                Username = data.username,
                UseSasl = data.useSASL,
                UseTlsSsl = data.useSSLTLS,
                Inbox = data.inBox,
                Outbox = data.outBox,
                UsePop3User = data.usePOP3Login,
                UseSmtp = data.useSMTPSend,
            };
        }
    }
}
