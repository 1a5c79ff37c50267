using Microsoft.AspNetCore.Http;
using LanreVex.WFApi.Contracts;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace LanreVex.WFClient.PantheonApi
{
    /// <summary>
    /// Base of the clients of the PaaS (WF) API. The API's address is set at sign-in and is carried
    /// afterwards in the signed-in user's claim PaasApiURLClaimName.
    /// </summary>
    public class WFApiBaseClientPaas
    {
        public const string PaasApiURLClaimName = "PaasApiURL";

        protected static HttpClient _client = new HttpClient();
        protected string _apiUrl;
        private readonly IHttpContextAccessor _httpContextAccessor;

        public WFApiBaseClientPaas(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Starts from the API address of the settings; a signed-in user's claim still wins.
        /// </summary>
        public WFApiBaseClientPaas(IHttpContextAccessor httpContextAccessor, string apiUrl)
            : this(httpContextAccessor)
        {
            _apiUrl = apiUrl;
        }

        public void SetApiURL(string apiUrl)
        {
            _apiUrl = apiUrl;
        }

        /// <summary>
        /// Signs the shared client in with the database user of auth. With fromUser, the API address
        /// is taken from the signed-in user's claim where the request has one.
        /// </summary>
        protected void SetAuthentication(WFApiData auth, bool fromUser = false)
        {
            var userApiUrl = _httpContextAccessor?.HttpContext?.User?.FindFirst(PaasApiURLClaimName)?.Value;
            if (fromUser && !string.IsNullOrEmpty(userApiUrl))
            {
                _apiUrl = userApiUrl;
            }
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(auth.Username + ":" + auth.Password)));
        }

        /// <summary>
        /// Sends to {api url}/{domain}/{path} as the signed-in user (POST unless method says else);
        /// a byte[] body goes raw, any other body as JSON.
        /// </summary>
        protected async Task<HttpResponseMessage> Send(WFApiData auth, string path, object body = null, HttpMethod method = null)
        {
            SetAuthentication(auth, true);
            var request = new HttpRequestMessage(method ?? HttpMethod.Post, $"{_apiUrl}/{auth.Domain}/{path}");
            if (body != null)
            {
                request.Content = body is byte[] bytes ? new ByteArrayContent(bytes) : new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            return await _client.SendAsync(request);
        }

        /// <summary>
        /// As Send; the reply is read as JSON of T whatever its status.
        /// </summary>
        protected async Task<T> Send<T>(WFApiData auth, string path, object body = null, HttpMethod method = null)
            => JsonConvert.DeserializeObject<T>(await (await Send(auth, path, body, method)).Content.ReadAsStringAsync());
    }
}
