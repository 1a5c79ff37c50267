/*
 * Reads and edits MovePrSt items by posting JSON to ApiUrl/MovePrSt/Get, Update, Create and
 * Remove, so even the read goes out as a POST. Each method sets the token first and parses the
 * body as its result type without looking at the status code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiMovePrStClient : PantheonApiBaseClient, IPantheonApiMovePrStClient
    {
        public PantheonApiMovePrStClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<MoveItemPrSt>> GetAsync(string token, GetByAcKeyIdentAndAnNo data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/MovePrSt/Get", data);
            return await results.Content.ReadAsAsync<List<MoveItemPrSt>>();
        }

        public async Task<MoveItemPrSt> UpdateAsync(string token, UpdateMoveItemPrSt data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/MovePrSt/Update", data);
            return await results.Content.ReadAsAsync<MoveItemPrSt>();
        }

        /// <summary>
        /// Create takes the same UpdateMoveItemPrSt payload as Update and Remove, so the endpoint
        /// chosen, not the payload type, decides the operation.
        /// </summary>
        public async Task<MoveItemPrSt> CreateAsync(string token, UpdateMoveItemPrSt data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/MovePrSt/Create", data);
            return await results.Content.ReadAsAsync<MoveItemPrSt>();

        }

        /// <summary>
        /// The result is the bool parsed from the body, not the HTTP status.
        /// </summary>
        public async Task<bool> RemoveAsync(string token, UpdateMoveItemPrSt data)
        {
            SetToken(token);
            var results = await PostAsJsonAsync($"{ApiUrl}/MovePrSt/Remove", data);
            return await results.Content.ReadAsAsync<bool>();
        }
    }
}
