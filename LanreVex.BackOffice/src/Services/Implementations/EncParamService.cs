/*
 * Retrieves an encoded parameter from the Pantheon API in one of two ways. It either posts an
 * AuthenticationRequest with the token set to null, or sends a GET with a token the caller passes
 * in. Both return the raw response body as a string.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class EncParamService : PantheonApiBaseClient, IEncParamService
    {
        public EncParamService(IApiUrlProvider provider)
            : base(provider)
        {
        }

        public async Task<string> GetEncParameterAuth(AuthenticationRequest req)
        {
            // The token is set to null, so the current user's token is not used here and the
            // credentials travel in req.
            SetToken(null);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/v1/enc-param/get-enc-parameter-auth", req);

            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetEncParameter(string token)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/v1/enc-param/get-enc-parameter");

            return await response.Content.ReadAsStringAsync();
        }
    }
}
