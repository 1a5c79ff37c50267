using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Class for perform all CRUD operations on hairdressing setting parameter.
    /// </summary>
    public class PantheonApiTHfSetParamClient : PantheonApiBaseClient, IPantheonApiTHfSetParamClient
    {
        public PantheonApiTHfSetParamClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Gets settings for hairdressing.
        /// </summary>
        /// <param name="token"></param>
        /// <returns><see cref="HfSetParam"/></returns>
        public async Task<HfSetParam> Get(string token)
        {
            SetToken(token);

            // Reads the single settings object; the status code is not checked.
            var response = await GetAsync($"{ApiUrl}/HfSetParam");
            return await response.Content.ReadAsAsync<HfSetParam>();
        }
    }
}
