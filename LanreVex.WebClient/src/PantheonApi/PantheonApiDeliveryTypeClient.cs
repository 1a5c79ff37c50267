/*
 * Wraps the delivery type endpoints of the web API in typed calls. Each method first hands the
 * caller's token to SetToken on the inherited base client, then builds an address from ApiUrl and
 * sends a GET or a JSON POST. It then turns the response body into a contract type. The token is
 * set on the same instance right before the request, so that order must be kept. Only GetByIdAsync
 * looks at the status code; the other methods read the body whatever the outcome.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing all CRUD operations as a delivery type
    /// </summary>
    public class PantheonApiDeliveryTypeClient : PantheonApiBaseClient, IPantheonApiDeliveryTypeClient
    {
        public PantheonApiDeliveryTypeClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Takes <see cref="PaDeliveryType"/> as a list
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<PaDeliveryType>> GetAsync(string token)
        {
            SetToken(token);
            // The base prefix is required here: this class has its own GetAsync(string), so an
            // unqualified GetAsync(url) would call this method again with the address as the
            // token.
            var response = await base.GetAsync($"{ApiUrl}/DeliveryType");
            return await response.Content.ReadAsAsync<List<PaDeliveryType>>();
        }

        /// <inheritdoc />
        public async Task<PagedResult<PaDeliveryType>> GetListAsync(string token, PagedRequest data)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/DeliveryType/GetList", data);
            return await response.Content.ReadAsAsync<PagedResult<PaDeliveryType>>();
        }

        /// <inheritdoc />
        public async Task<PaDeliveryType> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            var response = await base.GetAsync($"{ApiUrl}/DeliveryType/GetById/{id}");
            // Any non-success status, such as 404, yields null instead of an attempt to read the
            // error body as a PaDeliveryType.
            if (!response.IsSuccessStatusCode)
                return null;

            return await response.Content.ReadAsAsync<PaDeliveryType>();
        }

        /// <inheritdoc />
        public async Task<string> CreateAsync(string token, PaDeliveryType delivery)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/DeliveryType", delivery);
            // The body is returned as raw text, not deserialized into a contract type.
            return await response.Content.ReadAsStringAsync();
        }

        /// <inheritdoc />
        public async Task<PaDeliveryType> UpdateAsync(string token, PaDeliveryType delivery)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/DeliveryType/Update", delivery);
            return await response.Content.ReadAsAsync<PaDeliveryType>();
        }

        /// <inheritdoc />
        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/DeliveryType/Remove", model);
            return await response.Content.ReadAsAsync<DeleteResponse>();
        }
    }
}
