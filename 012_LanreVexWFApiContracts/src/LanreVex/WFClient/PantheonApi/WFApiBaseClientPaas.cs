using Microsoft.AspNetCore.Http;
using LanreVex.WFApi.Contracts;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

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
    }
}
