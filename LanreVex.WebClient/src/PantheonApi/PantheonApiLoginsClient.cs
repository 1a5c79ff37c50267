/*
 * Lists, adds, updates and deletes mailbox logins on ApiUrl/Logins, using GET, POST, PUT and
 * DELETE on the same resource after setting the token. The write methods check the status code
 * first and read the body only on success; GetLogins parses whatever comes back.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiLoginsClient : PantheonApiBaseClient, IPantheonApiLoginsClient
    {
        public PantheonApiLoginsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<PaMailboxLogin>> GetLogins(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Logins");
            return await response.Content.ReadAsAsync<List<PaMailboxLogin>>();
        }

        /// <summary>
        /// Null means either a failed status or a body that itself held null; otherwise the body is
        /// read as a nullable int.
        /// </summary>
        public async Task<int?> AddMailboxLogin(string token, PaMailboxLogin model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Logins", model);
            if (!response.IsSuccessStatusCode)
                return null;

            return await response.Content.ReadAsAsync<int?>();
        }

        public async Task<bool> UpdateMailboxLogin(string token, PaMailboxLogin model)
        {
            SetToken(token);
            var response = await PutAsJsonAsync($"{ApiUrl}/Logins", model);
            if (!response.IsSuccessStatusCode)
                return false;

            return await response.Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// AnQid goes into the path, so deleting 42 calls Logins/42; false covers both a failed
        /// status and a body of false.
        /// </summary>
        public async Task<bool> DeleteMailboxLogin(string token, int AnQid)
        {
            SetToken(token);
            var response = await DeleteAsync($"{ApiUrl}/Logins/{AnQid}");

            if (!response.IsSuccessStatusCode)
                return false;

            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
