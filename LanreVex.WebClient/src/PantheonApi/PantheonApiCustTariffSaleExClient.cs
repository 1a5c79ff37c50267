using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the CustTariffSaleEx endpoints.
    /// </summary>
    public class PantheonApiCustTariffSaleExClient : PantheonApiBaseClient, IPantheonApiCustTariffSaleExClient
    {
        public PantheonApiCustTariffSaleExClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaCustTariffSaleEx>> GetByIdAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/CustTariffSaleEx/" + acKey);
            return await response.Content.ReadAsAsync<List<PaCustTariffSaleEx>>();
        }

        public async Task<PaCustTariffSaleEx> GetByQidAsync(string token, int qid)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/CustTariffSaleEx/GetByQid/" + qid);
            return await response.Content.ReadAsAsync<PaCustTariffSaleEx>();
        }

        public async Task<PaCustTariffSaleEx> CreateAsync(string token, PaCustTariffSaleEx custTariff)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/CustTariffSaleEx/Create", custTariff);
            return await response.Content.ReadAsAsync<PaCustTariffSaleEx>();
        }

        public async Task<bool> RemoveAsync(string token, int qid)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/CustTariffSaleEx/Remove/" + qid);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<PaCustTariffSaleEx> UpdateAsync(string token, PaCustTariffSaleEx custTariff)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/CustTariffSaleEx/Update", custTariff);
            return await response.Content.ReadAsAsync<PaCustTariffSaleEx>();
        }
    }
}
