/*
 * Implements the supplier-obligations client on top of the base class. The base class supplies
 * SetToken, ApiUrl and GetAsync, and the constructor only forwards the URL provider.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDashSupplierObligationsClient : PantheonApiBaseClient, IPantheonApiDashSupplierObligationsClient
    {
        public PantheonApiDashSupplierObligationsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<PaDashboardSupplierObligations>> GetSupplierObligationsAsync(string token)
        {
            // The token goes to the base class before the request is built, so this call's GET
            // follows it.
            SetToken(token);
            // The inner await gets the response, and the outer await deserializes its body into a
            // sequence of PaDashboardSupplierObligations.
            return await (await GetAsync(ApiUrl + "/Dashboard/SupplierObligations")).Content.ReadAsAsync<IEnumerable<PaDashboardSupplierObligations>>();
        }
    }
}
