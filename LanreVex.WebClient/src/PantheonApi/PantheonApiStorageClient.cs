/*
 * Fetches storages by a filter through ApiUrl/Storage/Get after setting the token, parsing the
 * body without a status check.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiStorageClient : PantheonApiBaseClient, IPantheonApiStorageClient
    {
        public PantheonApiStorageClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<Storage>> GetAsync(string token, string filter)
        {
            SetToken(token);
            // The one-argument GetAsync call cannot bind to this two-parameter method, so it goes
            // to the request helper; filter is put unescaped into the path, and a null filter
            // leaves the URL ending in Storage/Get/.
            var results = await GetAsync($"{ApiUrl}/Storage/Get/{filter}");
            return await results.Content.ReadAsAsync<List<Storage>>();
        }
    }
}
