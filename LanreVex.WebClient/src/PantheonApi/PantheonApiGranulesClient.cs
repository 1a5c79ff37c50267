/*
 * Fetches and refreshes granule data: both methods set the token, issue a GET and parse the body
 * without a status check.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiGranulesClient : PantheonApiBaseClient, IPantheonApiGranulesClient
    {
        public PantheonApiGranulesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<PaGranule>> GetByIdAsync(string token, int userId)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Granules/{userId}");
            return await response.Content.ReadAsAsync<List<PaGranule>>();
        }

        /// <summary>
        /// The base address comes from the PantheonWebApiUrl app setting rather than ApiUrl, and
        /// the flag is written as True or False, so the default call requests
        /// /Granules/Update/False; a missing setting leaves the URL starting at /Granules.
        /// </summary>
        public async Task<bool> UpdateGranules(string token, bool skipTimeCheck = false)
        {
            SetToken(token);
            var response = await GetAsync($"{ConfigurationManager.AppSettings.Get("PantheonWebApiUrl")}/Granules/Update/{skipTimeCheck}");
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
