/*
 * Wraps three cost-driver endpoints of the web API. Each method sets the caller's token, sends one
 * request under ApiUrl/CostDrv and deserializes the response body into the contract type, without
 * checking the status code first.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCostDrvClient : PantheonApiBaseClient, IPantheonApiCostDrvClient
    {
        public PantheonApiCostDrvClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<PaCostDrv>> GetFilteredAsync(string token, SearchCostDrvRequest model)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/CostDrv/GetFiltered", model);
            return await results.Content.ReadAsAsync<List<PaCostDrv>>();
        }

        public async Task<IEnumerable<Select2Response>> GetLookupItemsAsync(string token)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/CostDrv/costdrv-lookupitems");
            return await results.Content.ReadAsAsync<IEnumerable<Select2Response>>();
        }

        /// <summary>
        /// A null search is sent as an empty searchTerm. The text is percent-escaped first, so "a
        /// b&amp;c" goes out as searchTerm=a%20b%26c instead of splitting the query at the
        /// ampersand.
        /// </summary>
        public async Task<List<CostDrvLookupItem>> Lookup(string token, string search)
        {
            SetToken(token);
            // The search goes as the route's searchTerm.
            var results = await GetAsync($"{ApiUrl}/CostDrv/lookup?searchTerm={System.Uri.EscapeDataString(search ?? string.Empty)}");
            return await results.Content.ReadAsAsync<List<CostDrvLookupItem>>();
        }
    }
}
