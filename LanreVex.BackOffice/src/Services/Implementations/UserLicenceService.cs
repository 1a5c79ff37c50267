/*
 * Fetches user licences by acting as the HTTP client itself. The class inherits
 * PantheonApiBaseClient, stores a token on its own instance with SetToken, then calls the base
 * request methods against ApiUrl. Because the token lives on the instance, each method sets it
 * before its request.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class UserLicenceService : PantheonApiBaseClient, IUserLicenceService
    {
        public UserLicenceService(IApiUrlProvider provider) : base(provider)
        {
        }

        public async Task<List<UserLicence>> GetAuthUserLicences(AuthenticationRequest auth)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // PostAsJsonAsync serializes the authentication request as JSON in the body.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/v1/user-licence/get-auth-user-licences", auth);

            var licences = await response.Content.ReadAsAsync<List<UserLicence>>();

            return licences;
        }

        public async Task<List<UserLicence>> GetUserLicences(string token = null)
        {
            // A non-null, non-empty token argument replaces the current user's token for this call
            // and stays set on the instance afterwards.
            SetToken(string.IsNullOrEmpty(token) ? CurrentUser.PantheonWebApiToken : token);

            var response = await GetAsync($"{ApiUrl}/v1/user-licence/get-user-licences");

            var licences = await response.Content.ReadAsAsync<List<UserLicence>>();

            return licences;
        }
    }
}
