using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the Country endpoints.
    /// </summary>
    public class PantheonApiCountryClient : PantheonApiBaseClient, IPantheonApiCountryClient
    {
        public PantheonApiCountryClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaCountry>> GetCountryAsync(string token, string search)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaCountry>>();
        }

        public async Task<List<PaCountry>> GetAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/Get");
            return await response.Content.ReadAsAsync<List<PaCountry>>();
        }

        public async Task<PaCountry> GetCountryByISOAsync(string token, string isoCode)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/GetByISO/" + isoCode);
            return await response.Content.ReadAsAsync<PaCountry>();
        }

        public async Task<List<PaCountry>> GetCitizenshipsAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/GetCitizenships");
            return await response.Content.ReadAsAsync<List<PaCountry>>();
        }

        public async Task<List<PaCountry>> GetCitizenshipsByCountryAsync(string token, string country)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/GetCitizenshipsByCountry/" + country);
            return await response.Content.ReadAsAsync<List<PaCountry>>();
        }

        public async Task<PaCountry> GetCountryByIdAsync(string token, string id)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/" + id);
            return await response.Content.ReadAsAsync<PaCountry>();
        }

        public async Task<PaCountry> GetCountryByVATCodeAsync(string token, string vatCode)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/GetByVATCode/" + vatCode);
            return await response.Content.ReadAsAsync<PaCountry>();
        }

        public async Task<bool> IsEUISOCodeAsync(string token, string vatCode)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Country/IsEUISOCode/" + vatCode);
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
