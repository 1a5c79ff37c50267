/*
 * Implements the ReoL client on the base class, which holds the URL provider, the token handling
 * and the GET request.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDashReoLClient : PantheonApiBaseClient, IPantheonApiDashReoLClient
    {
        public PantheonApiDashReoLClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<PaDashboardReoL> GetReoLAsync(string token)
        {
            // The token is handed to the base class before the request is sent.
            SetToken(token);
            // The response from ApiUrl plus /Dashboard/ReoL is read as a single PaDashboardReoL
            // object, not a sequence.
            return await (await GetAsync(ApiUrl + "/Dashboard/ReoL")).Content.ReadAsAsync<PaDashboardReoL>();
        }
    }
}
