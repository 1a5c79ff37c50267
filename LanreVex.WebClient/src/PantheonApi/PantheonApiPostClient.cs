/*
 * Wraps the remote API's post-code endpoints: each method sets the caller's token, builds a URL
 * from ApiUrl, sends JSON with POST or issues a GET through the inherited helpers, and reads the
 * response body. GetByIdAsync is the only method that checks the status code and returns null on
 * failure; the others deserialize whatever body comes back.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiPostClient : PantheonApiBaseClient, IPantheonApiPostClient
    {
        public PantheonApiPostClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaPost>> GetPostsAsync(string token, string search = "", string country = "")
        {
            SetToken(token);
            var url = ApiUrl + "/Post/GetFiltered";
            // Empty string defaults are sent as empty strings, not omitted, so the server receives
            // both fields on every call.
            var request = new SearchPosts() { Search = search, Country = country };
            HttpResponseMessage s = await PostAsJsonAsync(url, request);
            var d = await s.Content.ReadAsAsync<List<PaPost>>();
            return d;
        }

        public async Task<List<PaPost>> GetPostsLookupAsync(string pantheonWebApiToken, string search)
        {
            SetToken(pantheonWebApiToken);
            // A null search is sent as "?search=" with an empty value, and other text is escaped,
            // so "a b" becomes "a%20b".
            var url = ApiUrl + "/Post/GetPostLookupItems?search=" + System.Uri.EscapeDataString(search ?? string.Empty);
            // This call resolves to the inherited one-argument GetAsync, because this class's own
            // GetAsync needs two arguments.
            HttpResponseMessage s = await GetAsync(url);
            var d = await s.Content.ReadAsAsync<List<PaPost>>();
            return d;
        }

        public async Task<string> CreateAsync(string token, PaPost post)
        {
            SetToken(token);
            var url = ApiUrl + "/Post";
            // The raw response text is returned whether or not the create succeeded.
            return await (await PostAsJsonAsync(url, post)).Content.ReadAsStringAsync();
        }

        public async Task<PaPost> UpdateAsync(string token, PaPost post)
        {
            SetToken(token);
            var url = ApiUrl + "/Post/Update";
            return await (await PostAsJsonAsync(url, post)).Content.ReadAsAsync<PaPost>();
        }

        /// <summary>
        /// Unlike the tax and doc text clients, the id is sent in a POST body rather than the path.
        /// </summary>
        public async Task<PaPost> GetByIdAsync(string token, GetByIdRequest model)
        {
            SetToken(token);
            var url = ApiUrl + "/Post/GetById";
            var s = await PostAsJsonAsync(url, model);
            if (!s.IsSuccessStatusCode)
            {
                return null;
            }
            return await s.Content.ReadAsAsync<PaPost>();
        }

        /// <summary>
        /// Despite its name, this method sends a POST to "/Post/Get" with the paging request as the
        /// body.
        /// </summary>
        public async Task<PagedResult<PaPost>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var url = ApiUrl + "/Post/Get";
            return await (await PostAsJsonAsync(url, data)).Content.ReadAsAsync<PagedResult<PaPost>>();
        }

        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            var url = ApiUrl + "/Post/Remove";
            var s = await PostAsJsonAsync(url, model);
            var d = await s.Content.ReadAsAsync<DeleteResponse>();
            return d;
        }
        public async Task<string> GetRegionByPostCode(string token, string post)
        {
            SetToken(token);
            // The post code goes into the path unescaped, and an empty value ends the URL with
            // "/GetRegionByPostCode/".
            var url = $"{ApiUrl}/Post/GetRegionByPostCode/{post}";
            // The region comes back as the raw response text, which can include JSON quoting or an
            // error body on failure.
            return await (await GetAsync(url)).Content.ReadAsStringAsync();
        }

        public async Task<List<PaPost>> GetAllAsync(string token)
        {
            SetToken(token);
            // A GET on the same "/Post" route that CreateAsync posts to returns the full list, so
            // the HTTP verb selects the operation.
            var url = $"{ApiUrl}/Post";
            return await (await GetAsync(url)).Content.ReadAsAsync<List<PaPost>>();
        }
    }
}
