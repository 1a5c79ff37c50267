/*
 * Talks to a remote cloud support service through CloudSupportClient. Each of ActivateSupport,
 * HostSupport and HostSupportLoggedIn follows the same path: GetTs fetches the service's timestamp
 * and moves it one minute ahead, EncryptParam prefixes that timestamp to each sensitive value and
 * encrypts it, and a fresh client sends the request. DecryptParam reads a value back out of text
 * of the same shape through the host support manager.
 */
using Microsoft.Extensions.Options;
using SELTATIX.ObvoVo;
using SELTATIX.ObvoVo.Contracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations
{
    public class ObvoVoService : IObvoVoService
    {
        private readonly AppSettings _appSettings;
        private readonly IHostSupportSuperManager _hostSupportSuperManager;

        public ObvoVoService(
            IOptions<AppSettings> appSettings,
            IHostSupportSuperManager hostSupportSuperManager)
        {
            _appSettings = appSettings.Value;
            _hostSupportSuperManager = hostSupportSuperManager;
        }

        /// <summary>
        /// Builds a new client from the configured API address on every call, so no client instance
        /// is kept between requests.
        /// </summary>
        private CloudSupportClient client()
        {
            var cloudSupportClient = new CloudSupportClient(_appSettings.ObvoVoApiUrl);

            return cloudSupportClient;
        }

        public async Task<String> GetTimestamp()
        {
            var client = this.client();

            try
            {
                string response = await client.GetTimestamp();

                return response;
            }
            catch
            {
                // Any failure of the remote call is swallowed here and reported to the caller as
                // null instead of as an exception.
                return null;
            }
        }

        public async Task<ActivateSupportResponse> ActivateSupport(CloudSupportActivateRequest req)
        {
            var ts = await GetTs();

            ActivateSupportRequest request = new ActivateSupportRequest
            {
                PartnerSiteParam1 = EncryptParam(ts, req.Username),
                PartnerSiteParam2 = EncryptParam(ts, req.Password)
            };

            CloudSupportClient client = this.client();

            ActivateSupportResponse response = await client.ActivateSupport(request);

            return response;
        }

        public async Task<HostSupportResponse> HostSupport(HostSupportRequest req)
        {
            var ts = await GetTs();

            HostSupportRequest request = new HostSupportRequest
            {
                SupportRequestID = EncryptParam(ts, req.SupportRequestID)
            };

            CloudSupportClient client = this.client();

            HostSupportResponse response = await client.HostSupport(request);

            return response;
        }

        public async Task<HostSupportLoggedInResponse> HostSupportLoggedIn(HostSupportLoggedInRequest req)
        {
            var ts = await GetTs();

            HostSupportLoggedInRequest request = new HostSupportLoggedInRequest
            {
                SupportRequestID = EncryptParam(ts, req.SupportRequestID),
                PartnerSiteUsername = EncryptParam(ts, req.PartnerSiteUsername)
            };

            CloudSupportClient client = this.client();

            HostSupportLoggedInResponse response = await client.HostSupportLoggedIn(request);

            return response;
        }

        /// <summary>
        /// Returns the remote timestamp one minute later, in the same text format. For example, a
        /// time of 23:59:30 becomes 00:00:30, and AddMinutes also moves the date on to the next
        /// day.
        /// </summary>
        public async Task<string> GetTs()
        {
            var timestampBase = await GetTimestamp();

            var format = "dd.MM.yyyy HH:mm:ss";

            // ParseExact accepts only text in exactly this format, so a null from GetTimestamp or
            // any other shape throws here and ends the calling request.
            var timestampDateTime = DateTime.ParseExact(timestampBase, format, null).AddMinutes(1);

            return timestampDateTime.ToString(format);
        }

        /// <summary>
        /// Joins the timestamp and the value with one space before encrypting, so the plain text is
        /// date, time and value separated by spaces.
        /// </summary>
        public String EncryptParam(string ts, string value)
        {
            return SqlPasswordHelper.EncryptEncString(ts + " " + value);
        }

        public String DecryptParam(string value)
        {
            var thsValue = _hostSupportSuperManager.Decrypt(value);

            var thsValueSplitted = thsValue.Split(' ');

            // Index 2 holds the value because the timestamp itself contains one space: text like
            // "D T V" splits into D, T and V. Only the token up to the next space is returned.
            var testVal = thsValueSplitted[2];

            return testVal;
        }
    }
}
