using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
	/// <summary>
	/// PantheonAPI Duty Client
	/// </summary>
	public class PantheonApiDutyClient : PantheonApiBaseClient, IPantheonApiDutyClient
	{
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PantheonApiDutyClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
		{
		}

        /// <summary>
		/// Get all Duty
		/// <param name="token"></param>
		/// token
		/// <param name="data"></param>
		/// Information Paged request
		/// <returns>
		/// A Paged<Contract<PaDuty>> entry
		/// </returns>
		/// </summary>
        public async Task<PagedResult<PaDuty>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);

            // The paging and filter suffix comes from GenerateProperties on the request object. A
            // null data throws before any call.
            var response = await GetAsync($"{ApiUrl}/Duty/GetDutys{data.GenerateProperties()}");

            return await response.Content.ReadAsAsync<PagedResult<PaDuty>>();
        }

        /// <summary>
		/// Get Duty by Id
		/// <param name="token"></param>
		/// token
		/// <param name="id"></param>
		/// Duty Id
		/// <returns>
		/// A Contract<PaDuty> entry
		/// </returns>
		/// </summary>
        public async Task<PaDuty> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Duty/{id}");

            return await response.Content.ReadAsAsync<PaDuty>();
        }

        /// <summary>
        /// Get all Filtered Duty
        /// <param name="token"></param>
        /// token
        /// <param name="search"></param>
        /// Filter string
        /// <returns>
        /// A List<Contract<PaDuty>> entry
        /// </returns>
        /// </summary>
        public async Task<List<PaDuty>> GetFilteredAsync(string token, string search)
		{
			SetToken(token);

			// Here search is a path segment, not a query value as in the municipality client, so
			// an empty search yields a trailing slash.
			var response = await GetAsync($"{ApiUrl}/Duty/GetFiltered/{System.Uri.EscapeDataString(search ?? string.Empty)}");

			return await response.Content.ReadAsAsync<List<PaDuty>>();
		}

        /// <summary>
        /// Update Duty
        /// <param name="token"></param>
        /// token
        /// <param name="model"></param>
        /// A Contract Duty
        /// <returns>"true" or "false"</returns>
        /// </summary>
        public async Task<bool> Update(string token, PaDuty model)
		{
			// Update is a POST to the base Duty route. Only success or failure is returned, and
			// the response body is discarded.
			SetToken(token);
			var response = await PostAsJsonAsync($"{ApiUrl}/Duty", model);
			return response.IsSuccessStatusCode;
		}

        /// <summary>
		/// Get Item Excises
		/// <param name="token"></param>
		/// token
		/// <param name="data"></param>
		/// Information Paged request
		/// <returns>
		/// A Item Excises entry
		/// </returns>
		/// </summary>
        public async Task<ItemExcises> GetItemExcises(string token, ItemsExciseRequest data)
        {
            SetToken(token);

            // The excise request is sent as a GET with its properties turned into the URL suffix.
            var response = await GetAsync($"{ApiUrl}/Duty/ItemExcises{data.GenerateProperties()}");

            return await response.Content.ReadAsAsync<ItemExcises>();
        }
    }
}
