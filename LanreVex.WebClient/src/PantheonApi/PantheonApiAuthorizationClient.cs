using LanreVex.Contracts.v2;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// PantheonAPI Authorization Client
    /// </summary>
    public class PantheonApiAuthorizationClient : PantheonApiBaseClient, IPantheonApiAuthorizationClient
    {
        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="provider"></param>
        public PantheonApiAuthorizationClient(IApiUrlProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Get user authorization
        /// </summary>
        /// <param name="token"></param>
        /// Authorization string
        /// <returns>
        /// List of Contract PaAuthorization objects
        /// </returns>
        public async Task<IEnumerable<PaAuthorization>> Get(string token)
        {
            SetToken(token);
            // The response is parsed whatever its status, so an unauthorized reply reaches the
            // deserializer.
            var response = await GetAsync($"{ApiUrl}/Authorization");
            return await response.Content.ReadAsAsync<IEnumerable<PaAuthorization>>();
        }

        /// <summary>
        /// Get user authorization
        /// </summary>
        /// <param name="token"></param>
        /// Authorization string
        /// <returns>
        /// UserAuthDto
        /// </returns>
        public async Task<UserAuthDto> GetUserAuth(string token)
        {
            SetToken(token);

            // This goes to the v2 route, unlike the unversioned Authorization route above, and
            // expects a UserAuthDto body.
            var response = await GetAsync($"{ApiUrl}/v2/user-auth");

            return await response.Content.ReadAsAsync<UserAuthDto>();
        }
    }
}
