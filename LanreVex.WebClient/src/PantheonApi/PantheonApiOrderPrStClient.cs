/*
 * Sends the partner order structure operations to the OrderPrSt endpoints, each as a JSON POST
 * made after the caller's token is passed to SetToken. Read, tree query, update, create and
 * removal all post their model in the body. Their replies are deserialized into a list of rows, a
 * list of tree nodes, a number, the created row, or a flag.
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
    /// The class for performing all CRUD operations for the "partner order" page
    /// </summary>
    public class PantheonApiOrderPrStClient : PantheonApiBaseClient, IPantheonApiOrderPrStClient
    {
        public PantheonApiOrderPrStClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Takes <see cref="OrderPrSt"/>
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<OrderPrSt>> GetAsync(string token, GetByAcKeyIdentAndAnNo data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/OrderPrSt/Get", data);
            return await response.Content.ReadAsAsync<List<OrderPrSt>>();
        }

        /// <inheritdoc />
        public async Task<List<PaOrderPrStTree>> GetTreeAsync(string token, InvoiceItemRemoveData data)
        {
            SetToken(token);
            // The tree query posts an InvoiceItemRemoveData as its filter, the same contract type
            // that the part list client's DeletePositionAsync posts.
            var response = await PostAsJsonAsync($"{ApiUrl}/OrderPrSt/GetTree", data);
            return await response.Content.ReadAsAsync<List<PaOrderPrStTree>>();
        }

        public async Task<double> UpdateAsync(string token, OrderPrSt data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/OrderPrSt/Update", data);
            // The update reply is read as a bare double, so the body is expected to hold a single
            // number and nothing else.
            return await response.Content.ReadAsAsync<double>();
        }

        public async Task<OrderPrSt> CreateAsync(string token, OrderPrSt data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/OrderPrSt/Create", data);
            return await response.Content.ReadAsAsync<OrderPrSt>();
        }

        public async Task<bool> RemoveAsync(string token, OrderPrSt data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/OrderPrSt/Remove", data);
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
