/*
 * Calls the system-parameter endpoints under ApiUrl, handing the caller's token to the base
 * class's SetToken before each request. Reads return parameter contracts, and updates post their
 * data as JSON and return the bool the server writes in the body.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSysParamClient : PantheonApiBaseClient, IPantheonApiSysParamClient
    {
        public PantheonApiSysParamClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<PaSysParams> Get(string token)
        {
            SetToken(token);

            return await (await GetAsync($"{ApiUrl}/SysParam")).Content.ReadAsAsync<PaSysParams>();
        }

        public async Task<PaRsParams> GetRsParams(string token)
        {
            SetToken(token);

            // GetRsParams uses a sub-route of the same SysParam path but reads a different
            // contract, PaRsParams.
            return await (await GetAsync($"{ApiUrl}/SysParam/GetRsParams")).Content.ReadAsAsync<PaRsParams>();
        }

        public async Task<bool> UpdateItemSrchSubjCode(string token, ItemSrchSubjCode data)
        {
            SetToken(token);

            // The result is the bool deserialized from the response body, not IsSuccessStatusCode.
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SysParam/UpdateItemSrchSubjCode", data)).Content.ReadAsAsync<bool>();
        }



        public async Task<bool> UpdateHRFiscData(string token, SysParamFiscData data)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SysParam/UpdateHRFiscData", data)).Content.ReadAsAsync<bool>();
        }
    }
}
