/*
 * Base for the API clients: holds one bearer token per instance, copies it into the client's
 * default Authorization header before each send, and turns error statuses into exceptions.
 * Subclasses call SetToken and then a GetAsync overload, PostAsJsonAsync or PutAsJsonAsync, so a
 * request carries whichever token was set last on that instance. A 401 throws
 * AuthenticationException on every path, while a 403 throws UnauthorizedAccessException only from
 * the GetAsync overloads; POST and PUT hand it back as a response. Requests also pass through the
 * logging handler that comes with HttpClientLog.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiBaseClient : HttpClientLog
    {
        private readonly IApiUrlProvider _apiUrlProvider;
        private string _apiUrl;
        /// <summary>
        /// Null or empty means requests go out with no Authorization header.
        /// </summary>
        protected string _token;

        public PantheonApiBaseClient(IApiUrlProvider provider)
        {
            _apiUrlProvider = provider;
        }

        /// <summary>
        /// Nothing is kept here; the provider is asked again on every read.
        /// </summary>
        protected string ApiUrl
        {
            get
            {
                return _apiUrlProvider.ApiUrl();
            }
        }

        public override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Clearing drops every default header, not only Authorization, so a header added to
            // DefaultRequestHeaders elsewhere is gone at the next send.
            DefaultRequestHeaders.Clear();
            if (!string.IsNullOrEmpty(_token))
            {
                DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);
            }
            var response = await base.SendAsync(request, cancellationToken);
            if (!response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new AuthenticationException();
            }
            return response;
        }

        public async Task<HttpResponseMessage> GetAsync(string url)
        {
            // The header steps of SendAsync are repeated here for requests made through
            // HttpClient's own GetAsync.
            DefaultRequestHeaders.Clear();
            if (!string.IsNullOrEmpty(_token) && !DefaultRequestHeaders.Contains("Authorization"))
            {
                DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);
            }

            var response = await base.GetAsync(url).ConfigureAwait(false);
            // Other error statuses, such as 404 or 500, come back unchanged for the caller to
            // read.
            if (!response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new AuthenticationException();
            }else if (!response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new UnauthorizedAccessException();
            }
            return response;
        }
        public async Task<HttpResponseMessage> GetAsync(Uri uri)
        {
            DefaultRequestHeaders.Clear();
            if (!string.IsNullOrEmpty(_token) && !DefaultRequestHeaders.Contains("Authorization"))
            {
                DefaultRequestHeaders.Add("Authorization", "Bearer " + _token);
            }

            var response = await base.GetAsync(uri).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new AuthenticationException();
            }
            else if (!response.IsSuccessStatusCode && response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw new UnauthorizedAccessException();
            }
            return response;
        }

        /// <summary>
        /// Sends the value as JSON through SendAsync, so it carries the token like every call.
        /// </summary>
        public Task<HttpResponseMessage> PostAsJsonAsync<T>(string url, T value)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new ObjectContent<T>(value, new JsonMediaTypeFormatter()) }, CancellationToken.None);
        }

        public Task<HttpResponseMessage> PutAsJsonAsync<T>(string url, T value)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Put, url) { Content = new ObjectContent<T>(value, new JsonMediaTypeFormatter()) }, CancellationToken.None);
        }

        protected void SetToken(string token)
        {
            _token = token;
        }
    }
}
