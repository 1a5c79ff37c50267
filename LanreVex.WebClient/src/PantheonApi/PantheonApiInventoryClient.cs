/*
 * Client for inventory records: each method passes the token to SetToken, then issues one request
 * against ApiUrl under /Inventory and deserializes the response body without checking its status
 * code.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// PantheonAPI Inventory Client
	/// </summary>
    public class PantheonApiInventoryClient : PantheonApiBaseClient, IPantheonApiInventoryClient
	{
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PantheonApiInventoryClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
		{
		}

		/// <summary>
		/// Get inventory list
		/// <param name="token"></param>
		/// token
		/// <param name="data"></param>
		/// Information PaMoveListRequest
		/// <returns>
		/// A Paged<PaInventoryLink> entry
		/// </returns>
		/// </summary>
        public async Task<PagedResult<PaInventoryLink>> GetAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // The list query is sent as a JSON POST body rather than in the URL, so every field of
            // PaMoveListRequest travels in the body.
            var response = await PostAsJsonAsync($"{ApiUrl}/Inventory/GetInventoryList", data);

            return await response.Content.ReadAsAsync<PagedResult<PaInventoryLink>>();
        }

        public async Task<PaInventoryLink> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            // The id is placed into the path as given, without escaping.
            var response = await GetAsync($"{ApiUrl}/Inventory/{id}");

            return await response.Content.ReadAsAsync<PaInventoryLink>();
        }

        public async Task<CanDeleteResponse> DeleteInventoryAsync(string token, InventoryDeleteRequest data)
        {
            SetToken(token);

            // Deletion goes through POST with a request body, and the result is read as a
            // CanDeleteResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Inventory/DeleteInventory", data);

            return await response.Content.ReadAsAsync<CanDeleteResponse>();
        }
    }
}
