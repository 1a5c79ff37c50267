/*
 * Implements the receivables-buyers client on top of the base class. The base class supplies
 * SetToken, ApiUrl and GetAsync, and the constructor only forwards the URL provider.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDashReceivablesBuyersClient : PantheonApiBaseClient, IPantheonApiDashReceivablesBuyersClient
    {
        public PantheonApiDashReceivablesBuyersClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<PaDashboardReceivablesBuyers>> GetReceivablesAsync(string token)
        {
            // The token goes to the base class before the request is built, so this call's GET
            // follows it.
            SetToken(token);
            // The route is /Dashboard/Receivables, not a path named after the buyers type, and the
            // body is deserialized into a sequence of PaDashboardReceivablesBuyers.
            return await (await GetAsync(ApiUrl + "/Dashboard/Receivables")).Content.ReadAsAsync<IEnumerable<PaDashboardReceivablesBuyers>>();
        }
    }
}
