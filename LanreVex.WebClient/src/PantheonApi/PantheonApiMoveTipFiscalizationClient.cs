/*
 * Manages fiscalization records tied to a move through ApiUrl/MoveTipFiscalization: reads and
 * removal use GET, while creation and update post JSON. Every method sets the token first and
 * parses the response body without checking the status code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiMoveTipFiscalizationClient : PantheonApiBaseClient, IPantheonApiMoveTipFiscalizationClient
    {
        public PantheonApiMoveTipFiscalizationClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<MoveTipFiscalization>> GetMoveTipFiscalization(string token, int moveQid)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/MoveTipFiscalization/GetByMoveQid/{moveQid}");
            return await results.Content.ReadAsAsync<List<MoveTipFiscalization>>();
        }

        /// <summary>
        /// Removal is requested with a GET on Remove/{id}, and the outcome comes back as a
        /// DeleteResponse parsed from the body.
        /// </summary>
        public async Task<DeleteResponse> RemoveMoveTipFiscalization(string token, int id)
        {
            SetToken(token);
            var results = await GetAsync($"{ApiUrl}/MoveTipFiscalization/Remove/{id}");
            return await results.Content.ReadAsAsync<DeleteResponse>();
        }

        /// <summary>
        /// The int returned is whatever the Create endpoint writes in its body; nothing here checks
        /// for a failed status before reading it.
        /// </summary>
        public async Task<int> AddMoveTipFiscalization(string token, MoveTipFiscalization data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/MoveTipFiscalization/Create", data);
            return await results.Content.ReadAsAsync<int>();
        }

        public async Task<MoveTipFiscalization> UpdateMoveTipFiscalization(string token, MoveTipFiscalization data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/MoveTipFiscalization/Update", data);
            return await results.Content.ReadAsAsync<MoveTipFiscalization>();
        }
    }
}
