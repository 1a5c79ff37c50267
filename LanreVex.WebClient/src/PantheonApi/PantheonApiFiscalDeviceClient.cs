/*
 * Fetches every fiscal device: the token goes to SetToken, then a GET to ApiUrl/FiscalDevice is
 * sent and its body is read as a list of PaFiscDevice. The method is not named GetAsync, so the
 * unqualified call reaches the inherited GetAsync.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiFiscalDeviceClient : PantheonApiBaseClient, IPantheonApiFiscalDeviceClient
    {
        public PantheonApiFiscalDeviceClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<List<PaFiscDevice>> GetAllAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/FiscalDevice");
            return await response.Content.ReadAsAsync<List<PaFiscDevice>>();
        }
    }
}
