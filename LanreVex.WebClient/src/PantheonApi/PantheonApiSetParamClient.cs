/*
 * Reads the single PaSetParam settings object from ApiUrl/SetParam after setting the token. The
 * base prefix is needed because the class's own GetAsync(string) would otherwise be called with
 * the address as its token.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSetParamClient : PantheonApiBaseClient, IPantheonApiSetParamClient
    {
        public PantheonApiSetParamClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PaSetParam> GetAsync(string token)
        {
            SetToken(token);
            var response = await base.GetAsync($"{ApiUrl}/SetParam");
            return await response.Content.ReadAsAsync<PaSetParam>();
        }
    }
}
