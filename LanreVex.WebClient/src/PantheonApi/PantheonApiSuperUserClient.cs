/*
 * Asks the web API two yes or no questions: whether a user is blocked, and whether a domain's
 * database is being upgraded. Each reply is read as a bool.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing the super user checks
    /// </summary>
    public class PantheonApiSuperUserClient : PantheonApiBaseClient, IPantheonApiSuperUserClient
    {
        public PantheonApiSuperUserClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <inheritdoc />
        public async Task<bool> CheckIsBlockade(string userId)
        {
            // Null is passed to SetToken, so neither check carries a caller token. The user id
            // goes in the path, while the domain travels as a query string value.
            SetToken(null);
            var response = await GetAsync($"{ApiUrl}/SuperUser/CheckIsBlockade/{userId}");
            return await response.Content.ReadAsAsync<bool>();
        }

        /// <inheritdoc />
        public async Task<bool> CheckIsDbUpgrade(string domain)
        {
            SetToken(null);
            var response = await GetAsync($"{ApiUrl}/SuperUser/CheckIsDbUpgrade?domain={domain}");
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
