/*
 * Implements the obligation-structures client on top of the base class. The base class supplies
 * SetToken, ApiUrl and GetAsync, and the constructor only hands the URL provider to it.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDashObligationStructuresClient : PantheonApiBaseClient, IPantheonApiDashObligationStructuresClient
    {
        public PantheonApiDashObligationStructuresClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<IEnumerable<PaDashboardObligationStructures>> GetObligationStructuresAsync(string token)
        {
            // The token goes to the base class before the request is built, so this call's GET
            // follows it.
            SetToken(token);
            // The inner await gets the response, and the outer await deserializes its body into a
            // sequence of PaDashboardObligationStructures.
            return await (await GetAsync(ApiUrl + "/Dashboard/ObligationStructures")).Content.ReadAsAsync<IEnumerable<PaDashboardObligationStructures>>();
        }
    }
}
