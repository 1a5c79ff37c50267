/*
 * Resolves the remote Web API's base URL for the current request and caches it in the instance.
 * ApiUrl waits synchronously on ApiUrlAsync. ApiUrlAsync first returns a non-empty BoClaim/ApiUrl
 * claim if there is one. Otherwise it looks up a site by domain name, taken from the
 * BoClaim/DomainName claim, then the DomainName request parameter, then the Host parameter. If the
 * site has no WebApiUrl, it falls back to the PantheonWebApiUrl app setting.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using System.Web;

using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class ApiUrlProvider : IApiUrlProvider
    {
        private readonly IPantheonApiSiteClient _siteClient;
        private readonly HttpContextBase _httpContext;
        /// <summary>
        /// _apiUrl is null until the first ApiUrl call. After that, later calls on this instance
        /// return it without another lookup, so a changed user or site is not picked up.
        /// </summary>
        private string _apiUrl;

        public ApiUrlProvider(IPantheonApiSiteClient siteClient, HttpContextBase httpContext)
        {
            _siteClient = siteClient;
            _httpContext = httpContext;
        }

        public string ApiUrl()
        {
            if (_apiUrl == null)
            {
                // Runs the async lookup on a thread-pool thread and blocks until its result is
                // available.
                _apiUrl = Task.Run(async () => await ApiUrlAsync()).Result;
            }

            return _apiUrl;
        }

        private async Task<string> ApiUrlAsync()
        {
            var context = _httpContext as HttpContextWrapper;

            string domainName = null;

            var claimsPrincipal = context.User as System.Security.Claims.ClaimsPrincipal;
            if (claimsPrincipal != null)
            {
                var claim = claimsPrincipal.FindFirst("BoClaim/ApiUrl");
                if (claim != null && !string.IsNullOrEmpty(claim.Value))
                {
                    return claim.Value;
                }
            }

            if (claimsPrincipal != null)
            {
                domainName = claimsPrincipal.FindFirst("BoClaim/DomainName")?.Value;
            }

            if (_httpContext.ApplicationInstance != null)
            {
                // The request parameters are consulted only when the claim supplied no domain name
                // and an application instance exists.
                if (domainName == null)
                {
                    domainName = _httpContext.Request.Params["DomainName"];
                }

                if (domainName == null)
                {
                    domainName = _httpContext.Request.Params["Host"];
                }
            }

            var site = await _siteClient.GetSiteAsync(domainName);
            if (string.IsNullOrEmpty(site?.WebApiUrl))
            {
                return ConfigurationManager.AppSettings.Get("PantheonWebApiUrl");
            }

            return site?.WebApiUrl;
        }
    }
}
