using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the MeasurementUnit endpoints.
    /// </summary>
    public class PantheonApiMeasurementUnitClient : PantheonApiBaseClient, IPantheonApiMeasurementUnitClient
    {
        public PantheonApiMeasurementUnitClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<PaMeasurementUnit>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MeasurementUnit/Get", data);
            return await response.Content.ReadAsAsync<PagedResult<PaMeasurementUnit>>();
        }

        public async Task<List<PaMeasurementUnit>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/MeasurementUnit/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaMeasurementUnit>>();
        }

        public async Task<List<PaMeasurementUnit>> GetUnitsForDropdownAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/MeasurementUnit/GetMeasurementUnitsForDropdown");
            return await response.Content.ReadAsAsync<List<PaMeasurementUnit>>();
        }

        public async Task<PaMeasurementUnit> CreateAsync(string token, PaMeasurementUnit measurementUnit)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MeasurementUnit/Create", measurementUnit);
            return await response.Content.ReadAsAsync<PaMeasurementUnit>();
        }

        public async Task<PaMeasurementUnit> UpdateAsync(string token, PaMeasurementUnit measurementUnit)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MeasurementUnit/Update", measurementUnit);
            return await response.Content.ReadAsAsync<PaMeasurementUnit>();
        }

        public async Task<PaMeasurementUnit> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/MeasurementUnit/" + id);
            return await response.Content.ReadAsAsync<PaMeasurementUnit>();
        }

        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MeasurementUnit/Remove", model);
            return await response.Content.ReadAsAsync<DeleteResponse>();
        }
    }
}
