/*
 * Implements the RL client on the base class, which holds the URL provider, the token handling and
 * the GET request.
 */
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDashRLClient : PantheonApiBaseClient, IPantheonApiDashRLClient
    {
        public PantheonApiDashRLClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<PaDashboardRL> GetRlAsync(string token)
        {
            // The token is handed to the base class before the request is sent.
            SetToken(token);
            // The response from ApiUrl plus /Dashboard/RL is read as a single PaDashboardRL
            // object, not a sequence.
            return await (await GetAsync(ApiUrl + "/Dashboard/RL")).Content.ReadAsAsync<PaDashboardRL>();
        }
    }
}
