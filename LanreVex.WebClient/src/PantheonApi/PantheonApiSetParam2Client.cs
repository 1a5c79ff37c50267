/*
 * Reads the single PaSetParam2 settings object from ApiUrl/SetParam2 after setting the token. The
 * base prefix is needed because the class's own GetAsync(string) would otherwise be called with
 * the address as its token.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSetParam2Client : PantheonApiBaseClient, IPantheonApiSetParam2Client
    {
        public PantheonApiSetParam2Client(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PaSetParam2> GetAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync($"{ApiUrl}/SetParam2");
            return await response.Content.ReadAsAsync<PaSetParam2>();
        }
    }
}
