using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// PantheonAPI Customs Tariff Client
    /// </summary>
    public class PantheonApiCustTariffClient : PantheonApiBaseClient, IPantheonApiCustTariffClient
    {
        /// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PantheonApiCustTariffClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// Get all Customs Tariff
        /// <param name="token"></param>
        /// token
        /// <param name="data"></param>
        /// Information Paged request
        /// <returns>
        /// A Paged<Contract<PaCustTariff>> entry
        /// </returns>
        /// </summary>
        public async Task<PagedResult<PaCustTariff>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);

            // Unlike the other methods in this class, this one parses the paged body without
            // checking the status.
            var response = await GetAsync($"{ApiUrl}/CustTariff/GetCustTariffs{data.GenerateProperties()}");

            return await response.Content.ReadAsAsync<PagedResult<PaCustTariff>>();
        }

        /// <summary>
        /// Get all Customs Tariff
        /// <param name="token"></param>
        /// token
        /// <returns>
        /// A List<Contract<PaCustTariff>> entry
        /// </returns>
        /// </summary>
        public async Task<List<PaCustTariff>> GetAllAsync(string token)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/CustTariff");
			// Any non-success status returns null, so callers have to handle null as well as an
			// empty list.
			if (!response.IsSuccessStatusCode)
				return null;

			return await response.Content.ReadAsAsync<List<PaCustTariff>>();
        }

        /// <summary>
        /// Get all filtered Customs Tariff
        /// <param name="token"></param>
        /// token
        /// <param name="search"></param>
        /// Filter string
        /// <returns>
        /// A List<Contract<PaCustTariff>> entry
        /// </returns>
        /// </summary>
        public async Task<List<PaCustTariff>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/CustTariff/GetFiltered/{System.Uri.EscapeDataString(search ?? string.Empty)}");
			// An empty search makes the path end in "GetFiltered/", which may route differently.
			// Failures return null.
			if (!response.IsSuccessStatusCode)
				return null;

			return await response.Content.ReadAsAsync<List<PaCustTariff>>();
        }

        /// <summary>
        /// Get Customs Tariff by id
        /// <param name="token"></param>
        /// token
        /// <param name="id"></param>
        /// Customs Tariff id
        /// <returns>
        /// A Contract<PaCustTariff> entry
        /// </returns>
        /// </summary>
        public async Task<PaCustTariff> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/CustTariff/{id}");
			// A missing or failed lookup gives null rather than throwing.
			if (!response.IsSuccessStatusCode)
				return null;

			return await response.Content.ReadAsAsync<PaCustTariff>();
        }

        /// <summary>
        /// Create new Customs Tariff
        /// <param name="token"></param>
        /// token
        /// <param name="custTariff"></param>
        /// Customs Tariff object
        /// <returns>
        /// An instance of the created Customs Tariff
        /// </returns>
        /// </summary>
        public async Task<PaCustTariff> CreateAsync(string token, PaCustTariff custTariff)
        {
            SetToken(token);

            // Create and update are both POSTs to different actions. Neither checks the status
            // before reading the body.
            var response = await PostAsJsonAsync($"{ApiUrl}/CustTariff/Create", custTariff);

            return await response.Content.ReadAsAsync<PaCustTariff>();
        }

        /// <summary>
        /// Update Customs Tariff
        /// <param name="token"></param>
        /// token
        /// <param name="custTariff"></param>
        /// Customs Tariff object
        /// <returns>
        /// An instance of the updated Customs Tariff
        /// </returns>
        /// </summary>
        public async Task<PaCustTariff> UpdateAsync(string token, PaCustTariff custTariff)
        {
            SetToken(token);

            // The server decides how the object is matched, presumably by its key field. Nothing
            // is checked on the client.
            var response = await PostAsJsonAsync($"{ApiUrl}/CustTariff/Update", custTariff);

            return await response.Content.ReadAsAsync<PaCustTariff>();
        }
    }
}
