/*
 * Calls the balance endpoints of the remote Web API. Each method first calls SetToken with the
 * caller's token, then sends a request to ApiUrl plus a fixed path, and reads the response body as
 * the declared type.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiBalanceClient : PantheonApiBaseClient, IPantheonApiBalanceClient
    {
        public PantheonApiBalanceClient(Interfaces.IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<PaasPrintingErrorResponse> BalancePrint(string token, BalancePrintRequest model)
        {
            SetToken(token);

            // The model is sent as a JSON body.
            var response = await this.PostAsJsonAsync(ApiUrl + "/Balances/BalancePrint", model);

            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<List<PaFinReport>> GetBalanceTypes(string token)
        {
            SetToken(token);

            // This is a plain GET with no query string, so the result depends only on the token.
            var response = await GetAsync(ApiUrl + "/Balances/GetBalanceTypes");

            return await response.Content.ReadAsAsync<List<PaFinReport>>();
        }
    }
}
