/*
 * Generic typed wrapper over the base client's HTTP calls. Each public method passes the token and
 * path through PrepareRequest, builds the URL as ApiUrl plus the normalized path, and sends the
 * request. It deserializes the body into TResponse only on a success status and returns null
 * otherwise. GetPagedResponseAsync just reuses GetAsync with PagedResult as the type.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiHelper : PantheonApiBaseClient, IPantheonApiHelper
    {
        public PantheonApiHelper(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// A null filterModel adds nothing to the URL; otherwise the text from GenerateProperties
        /// is appended right after the path, so for path "x" the URL is ApiUrl + "/x" + that text.
        /// </summary>
        public async Task<TResponse> GetAsync<TResponse>(string token, string path, object filterModel = null) where TResponse : class
        {
            path = PrepareRequest(token, path);

            string props = filterModel == null ? string.Empty : filterModel.GenerateProperties();

            var response = await GetAsync($"{ApiUrl}{path}{props}");

            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TResponse>() : null;
        }

        public Task<PagedResult<TResponse>> GetPagedResponseAsync<TResponse>(string token, string path, object filterModel) where TResponse : class
        {
            return GetAsync<PagedResult<TResponse>>(token, path, filterModel);
        }

        public async Task<TResponse> PostAsync<TResponse>(string token, string path, object data) where TResponse : class
        {
            path = PrepareRequest(token, path);

            var response = await PostAsJsonAsync($"{ApiUrl}{path}", data);

            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TResponse>() : null;
        }

        public async Task<TResponse> DeleteAsync<TResponse>(string token, string path) where TResponse : class
        {
            path = PrepareRequest(token, path);

            var response = await DeleteAsync($"{ApiUrl}{path}");

            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TResponse>() : null;
        }

        public async Task<TResponse> PutAsync<TResponse>(string token, string path, object data) where TResponse : class
        {
            path = PrepareRequest(token, path);

            var response = await PutAsJsonAsync($"{ApiUrl}{path}", data);

            return response.IsSuccessStatusCode ? await response.Content.ReadAsAsync<TResponse>() : null;
        }

        /// <summary>
        /// Runs before each request because it passes the token to SetToken. A path without a
        /// leading slash gets one, so "Duty" and "/Duty" both yield "/Duty", and a null path throws
        /// at StartsWith.
        /// </summary>
        private string PrepareRequest(string token, string path)
        {
            SetToken(token);

            if (!path.StartsWith("/"))
            {
                path = $"/{path}";
            }

            return path;
        }
    }
}
