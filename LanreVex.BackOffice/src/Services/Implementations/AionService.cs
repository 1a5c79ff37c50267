/*
 * Fetches an encoded parameter from the Pantheon API for the signed-in user. getEncParameter sets
 * the current user's token on the inherited client, sends a GET to the aion route under ApiUrl and
 * returns the response body as raw text.
 */
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class AionService : PantheonApiBaseClient, IAionService
    {
        public AionService(IApiUrlProvider provider)
            : base(provider)
        {
        }

        public async Task<string> getEncParameter()
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            var response = await GetAsync(ApiUrl + "/v1/aion/get-enc-parameter");

            return await response.Content.ReadAsStringAsync();
        }
    }
}
