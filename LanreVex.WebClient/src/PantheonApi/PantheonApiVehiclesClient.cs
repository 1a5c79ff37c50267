/*
 * Maps vehicle operations onto routes under ApiUrl/v1/vehicles. Each method sets the token, sends
 * one GET, POST or PUT, and parses the reply as a Vehicle, a page, a lookup list or a bool.
 * GetVehicles builds on GetVehiclesAsync by asking for every match and returning only the page's
 * items.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiVehiclesClient : PantheonApiBaseClient, IPantheonApiVehiclesClient
    {
        public PantheonApiVehiclesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<Vehicle> AddVehicleAsync(string token, Vehicle vehicle)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/v1/vehicles", vehicle);

            return await response.Content.ReadAsAsync<Vehicle>();
        }

        public async Task<Vehicle> DeleteVehicleAsync(string token, string key, Vehicle vehicle)
        {
            SetToken(token);

            var response = await PutAsJsonAsync($"{ApiUrl}/v1/vehicles", vehicle);

            return await response.Content.ReadAsAsync<Vehicle>();
        }

        public async Task<Vehicle> DeleteVehiclesAsync(string token, string[] keys)
        {
            SetToken(token);

            var response = await PutAsJsonAsync($"{ApiUrl}/v1/vehicles/delete-list", keys);

            return await response.Content.ReadAsAsync<Vehicle>();
        }

        public async Task<Vehicle> GetVehicleAsync(string token, string key)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/v1/vehicles/" + key);

            return await response.Content.ReadAsAsync<Vehicle>();
        }

        public async Task<Vehicle> GetVehicleByCarRegAsync(string token, string carReg)
        {
            SetToken(token);
            // carReg is appended as a raw path segment, so a registration containing a slash would
            // split into extra segments.
            var response = await GetAsync(ApiUrl + "/v1/vehicles/car-reg/" + carReg);

            return await response.Content.ReadAsAsync<Vehicle>();
        }

        public async Task<PagedResult<Vehicle>> GetVehiclesAsync(string token, PagedRequest data)
        {
            SetToken(token);
            // PropertyHelper.GenerateProperties turns the paging request into a suffix placed
            // directly after "/v1/vehicles". That suffix must therefore supply its own leading "?"
            // or separator.
            var response = await GetAsync(ApiUrl + "/v1/vehicles" + PropertyHelper.GenerateProperties(data));

            return await response.Content.ReadAsAsync<PagedResult<Vehicle>>();
        }

        public async Task<IEnumerable<Vehicle>> GetVehicles(string token, string keywords)
        {
            // TakeAll is set to true together with the keywords. Only the page's Items are handed
            // back, so any paging totals are dropped.
            var result = await GetVehiclesAsync(token, new PagedRequest { Keywords = keywords, TakeAll = true });

            return result.Items;
        }

        public async Task<IEnumerable<LookupItemResponse>> GetSupportVehicleAsync(string token, string key)
        {
            SetToken(token);
            // key goes into the keywords query parameter without URL encoding, so a value such as
            // "A&B" would end the parameter at the ampersand.
            var response = await GetAsync(ApiUrl + "/v1/vehicles/lookup-items/support?keywords=" + key);

            return await response.Content.ReadAsAsync<IEnumerable<LookupItemResponse>>();
        }

        public async Task<Vehicle> UpdateVehicleAsync(string token, string key, Vehicle vehicle)
        {
            SetToken(token);

            var response = await PutAsJsonAsync($"{ApiUrl}/v1/vehicles", vehicle);

            return await response.Content.ReadAsAsync<Vehicle>();
        }

        public async Task<bool> CheckIfVehicleExists(string token, string carRegNo, string inventNumber)
        {
            SetToken(token);
            // Both values become path segments in order, so "AB123" and "7" give
            // /check-if-exists/AB123/7. The reply body must be a JSON boolean.
            var response = await GetAsync(ApiUrl + "/v1/vehicles/check-if-exists/" + carRegNo + "/" + inventNumber);

            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
