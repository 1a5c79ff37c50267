using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the Currency endpoints; the exchange rates are posted requests.
    /// </summary>
    public class PantheonApiCurrencyClient : PantheonApiBaseClient, IPantheonApiCurrencyClient
    {
        public PantheonApiCurrencyClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaCurrency>> GetCurrencyAsync(string token, string search)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Currency/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaCurrency>>();
        }

        public async Task<List<PaCurrency>> GetAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Currency");
            return await response.Content.ReadAsAsync<List<PaCurrency>>();
        }

        public async Task<PaCurrency> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/Currency/" + id);
            return await response.Content.ReadAsAsync<PaCurrency>();
        }

        public async Task<decimal> GetFxRate(string token, GetCurrencyFxRate data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/Currency/GetFxRate", data);
            return await response.Content.ReadAsAsync<decimal>();
        }

        public async Task<decimal> GetIdentFxRate(string token, GetCurrencyFxRate data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/Currency/GetIdentFxRate", data);
            return await response.Content.ReadAsAsync<decimal>();
        }

        public async Task<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(string token, GetCurrencyFxRate data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/Currency/GetCurrencyChangePrintCalc", data);
            return await response.Content.ReadAsAsync<CurrencyChangePrintCalcResponse>();
        }
    }
}
