/*
 * Wraps a remote support service over HTTP. Each method appends a fixed path to the base URL and
 * sends the request through one HttpClient shared by every instance. Contract objects are posted
 * as JSON, and the body is read back as a string or as the matching response type.
 */
using SELTATIX.ObvoVo.Contracts;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace SELTATIX.ObvoVo
{
    public class CloudSupportClient
    {
        /// <summary>
        /// Static, so all instances and subclasses reuse one client and its connections.
        /// </summary>
        protected static HttpClient _client = new HttpClient();
        protected string _apiUrl;

        public CloudSupportClient(string apiUrl)
        {
            // Used as a plain prefix, so a trailing slash here gives a double slash before each
            // path.
            _apiUrl = apiUrl;
        }

        public async Task<string> GetTimestamp()
        {
            var response = await _client.GetAsync(_apiUrl + "/GetTimestamp");
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<ActivateSupportResponse> ActivateSupport(ActivateSupportRequest req)
        {
            // The POST is awaited first, then its body is awaited as parsed JSON.
            return await (await _client.PostAsJsonAsync(_apiUrl + "/ActivateSupport", req)).Content.ReadFromJsonAsync<ActivateSupportResponse>();
        }

        public async Task<HostSupportResponse> HostSupport(HostSupportRequest req)
        {
            return await (await _client.PostAsJsonAsync(_apiUrl + "/HostSupport", req)).Content.ReadFromJsonAsync<HostSupportResponse>();
        }

        public async Task<HostSupportLoggedInResponse> HostSupportLoggedIn(HostSupportLoggedInRequest req)
        {
            return await (await _client.PostAsJsonAsync(_apiUrl + "/HostSupportLoggedIn", req)).Content.ReadFromJsonAsync<HostSupportLoggedInResponse>();
        }
    }
}
