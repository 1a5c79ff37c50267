/*
 * Implements the sales-by-months client on top of the base class. The base class supplies
 * SetToken, ApiUrl and GetAsync, and the constructor only forwards the URL provider.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDashSalesByMonthsClient : PantheonApiBaseClient, IPantheonApiDashSalesByMonthsClient
    {
        public PantheonApiDashSalesByMonthsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<PaDashboardSalesByMonths>> GetSalesByMonthsAsync(string token)
        {
            // The token goes to the base class before the request is built, so this call's GET
            // follows it.
            SetToken(token);
            // The inner await gets the response, and the outer await deserializes its body into a
            // sequence of PaDashboardSalesByMonths.
            return await (await GetAsync(ApiUrl + "/Dashboard/SalesByMonths")).Content.ReadAsAsync<IEnumerable<PaDashboardSalesByMonths>>();
        }
    }
}
