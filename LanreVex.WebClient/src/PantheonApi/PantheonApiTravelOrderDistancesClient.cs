/*
 * Wraps the travel-order distance endpoints under ApiUrl/v1/travel-orders/distances, plus a
 * country lookup on the daily-allows route. Distances are addressed by the order key acKey
 * together with an ordinal number. Creation and insertion use JSON POST, updates use JSON PUT and
 * removal uses HTTP DELETE. Each method hands the token to SetToken before sending, then
 * deserializes the response body into the matching contract without checking the status code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTravelOrderDistancesClient : PantheonApiBaseClient, IPantheonApiTravelOrderDistancesClient
    {
        public PantheonApiTravelOrderDistancesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<TravelOrderDistance>> GetDistanceAsync(string token, string acKey)
        {
            SetToken(token);

            // acKey goes into the path unescaped, so it must not contain '/', '?' or '#' for the
            // route to hold. The same holds for the later acKey and vehicle segments.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/distances/{acKey}")).Content.ReadAsAsync<IEnumerable<TravelOrderDistance>>();
        }

        public async Task<TravelOrderDistance> AddDistanceAsync(string token, TravelOrderDistance distance)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/distances", distance)).Content.ReadAsAsync<TravelOrderDistance>();
        }

        public async Task<TravelOrderDistance> CreateDistanceWithDailyAllowAsync(string token, TravelOrderDistance distance)
        {
            SetToken(token);

            // This sends the same body as AddDistanceAsync, but to the separate create-distance-da
            // route.
            return await (await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/distances/create-distance-da", distance)).Content.ReadAsAsync<TravelOrderDistance>();
        }

        public async Task<TravelOrderDistance> InsertDistance(string token, TravelOrderDistance distance, int insertPosition)
        {
            SetToken(token);

            // The insert position travels as a path segment while the distance itself is the JSON
            // body. For example, position 2 posts to .../insert-distance/2.
            return await (await this.PostAsJsonAsync($"{ApiUrl}/v1/travel-orders/distances/insert-distance/{insertPosition}", distance)).Content.ReadAsAsync<TravelOrderDistance>();
        }

        public async Task<TravelOrderDistance> UpdateDistanceAsync(string token, TravelOrderDistance distance)
        {
            SetToken(token);

            return await (await this.PutAsJsonAsync($"{ApiUrl}/v1/travel-orders/distances", distance)).Content.ReadAsAsync<TravelOrderDistance>();
        }

        public async Task<TravelOrderDistance> GetDistance(string token, string acKey, int ordinalNumber)
        {
            SetToken(token);

            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/distances/{acKey}/{ordinalNumber}")).Content.ReadAsAsync<TravelOrderDistance>();
        }

        public async Task<IEnumerable<TravelOrderDistance>> UpdateDistanceList(string token, IEnumerable<TravelOrderDistance> distances)
        {
            SetToken(token);

            // Sends the whole list in a single PUT and returns the list the server sends back.
            return await  (await this.PutAsJsonAsync($"{ApiUrl}/v1/travel-orders/distances/list", distances)).Content.ReadAsAsync<IEnumerable<TravelOrderDistance>>();
        }

        public async Task<IEnumerable<PaCountry>> GetCountries(string token, string search)
        {
            SetToken(token);

            // A null search is sent as an empty value, giving ...countries?search= with nothing
            // after the equals sign.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/daily-allows/countries?search=" + System.Uri.EscapeDataString(search ?? string.Empty))).Content.ReadAsAsync<IEnumerable<PaCountry>>();
        }

        public async Task<TravelOrderDistancePriceKm> GetDistancePriceKm(string token, string acKey, int ordinalNumber)
        {
            SetToken(token);

            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/distances/GetPriceKm/{acKey}/{ordinalNumber}")).Content.ReadAsAsync<TravelOrderDistancePriceKm>();
        }

        public async Task<TravelOrderDistanceKmCounter> GetKmCounterAfter(string token, string vehicle)
        {
            SetToken(token);

            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/distances/GetKmCounterAfter/{vehicle}")).Content.ReadAsAsync<TravelOrderDistanceKmCounter>();
        }

        public async Task<StatusResponse> Delete(string token, string acKey, int ordinalNumber)
        {
            SetToken(token);

            // Unlike the daily-allow and expense deletes, this one reads a StatusResponse from the
            // body rather than returning the status code.
            return await (await DeleteAsync($"{ApiUrl}/v1/travel-orders/distances/{acKey}/{ordinalNumber}")).Content.ReadAsAsync<StatusResponse>();
        }
        public async Task<StatusResponse> HandleDistancesSumHoursDa(string token, string acKey, bool isSumHours)
        {
            SetToken(token);
            // The bool is formatted with ToString, so the last segment reads "True" or "False", as
            // in .../handle-distance-sumhours-da/{acKey}/True.
            return await (await GetAsync($"{ApiUrl}/v1/travel-orders/distances/handle-distance-sumhours-da/{acKey}/{isSumHours}")).Content.ReadAsAsync<StatusResponse>();
            
        }
    }
}
