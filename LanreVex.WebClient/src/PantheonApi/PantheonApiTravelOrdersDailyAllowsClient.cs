/*
 * Wraps the travel-order daily-allow endpoints under ApiUrl/v1/travel-orders/daily-allows: listing
 * by order key, adding, updating, deleting by qId, and a type lookup. Every method passes the
 * token to SetToken before the request.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTravelOrdersDailyAllowsClient : PantheonApiBaseClient, IPantheonApiTravelOrdersDailyAllowsClient
    {
        public PantheonApiTravelOrdersDailyAllowsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<TravelOrderDailyAllow>> GetDailyAllows(string token, string acKey)
        {
            SetToken(token);

            // acKey is appended to the query string without escaping, so characters such as '&' or
            // '#' in it are read as query syntax.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/daily-allows?acKey=" + acKey)).Content.ReadAsAsync<IEnumerable<TravelOrderDailyAllow>>();
        }

        public async Task<TravelOrderDailyAllow> AddDailyAllow(string token, TravelOrderDailyAllow dailyAllow)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/daily-allows", dailyAllow)).Content.ReadAsAsync<TravelOrderDailyAllow>();
        }
        public async Task<TravelOrderDailyAllow> UpdateDailyAllow(string token, TravelOrderDailyAllow dailyAllow)
        {
            SetToken(token);

            // The update goes by PUT to its own update-daily-allow sub-route, not to the
            // collection route the add uses.
            return await (await this.PutAsJsonAsync($"{ApiUrl}/v1/travel-orders/daily-allows/update-daily-allow", dailyAllow)).Content.ReadAsAsync<TravelOrderDailyAllow>();
        }

        public async Task<bool> Delete(string token, int qId)
        {
            SetToken(token);

            // Only the status code decides the result; the body is not read.
            return (await DeleteAsync($"{ApiUrl}/v1/travel-orders/daily-allows/{qId}")).IsSuccessStatusCode;
        }
        public async Task<IEnumerable<TravelOrderDailyAllowTypeResponse>> GetDailyAllowTypes(string token, string searchTerm)
        {
            SetToken(token);

            // The search term is escaped into the query, and null is sent as an empty searchTerm.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/daily-allows/types?searchTerm={System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<IEnumerable<TravelOrderDailyAllowTypeResponse>>();
        }
    }
}
