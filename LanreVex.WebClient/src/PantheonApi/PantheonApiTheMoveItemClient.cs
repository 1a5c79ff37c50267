/*
 * Wraps the server's MoveItem endpoints as typed async calls for a client that holds an access
 * token. Each method passes the caller's token to the inherited SetToken, sends one request to a
 * route built from the inherited ApiUrl, and then reads the response body into a contract type
 * with ReadAsAsync. Simple keys go into the URL path and send a GET, while richer request objects
 * are serialized as JSON in a POST, or a PUT for the inventory update. The base class supplies the
 * token handling, the base URL and the HTTP verbs, so the same steps repeat in every method.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTheMoveItemClient : PantheonApiBaseClient, IPantheonApiTheMoveItemClient
    {
        /// <summary>
        /// Needs only the URL provider, which goes straight to the base client where the API root
        /// is resolved.
        /// </summary>
        public PantheonApiTheMoveItemClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {

        }

        public async Task<PagedResult<PaMoveItem>> GetAsync(string token, PagedRequest data)
        {
            // Every method sets the token before it sends its request, so that request is made
            // with the token passed to this call.
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/Get", data);
            return await response.Content.ReadAsAsync<PagedResult<PaMoveItem>>();
        }

        public async Task<List<PaMoveItem>> GetByAcKeyAsync(string token, GetIdentItemsByAcKey model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/GetByAcKey", model);
            return await response.Content.ReadAsAsync<List<PaMoveItem>>();
        }

        public async Task<PaMoveItem> GetByIdAsync(string token, string acKey, int anNo)
        {
            SetToken(token);
            // The key and the number become two path segments, so acKey "K1" and anNo 5 give
            // ".../MoveItem/GetById/K1/5"; acKey is inserted as given, without escaping.
            var response = await GetAsync(ApiUrl + "/MoveItem/GetById/" + acKey + "/" + anNo);
            return await response.Content.ReadAsAsync<PaMoveItem>();
        }

        public async Task<List<PaMoveItem>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);
            // A null search becomes an empty final segment, and escaping keeps reserved characters
            // inside one segment, so "a/b" is sent as "a%2Fb" rather than as two path parts.
            var response = await GetAsync(ApiUrl + "/MoveItem/GetFiltered/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaMoveItem>>();
        }

        public async Task<InvoiceItemCreateDataResponse> AddInvoiceItemAsync(string token, InvoiceItemCreateData data)
        {
            SetToken(token);
            // The body is read as the typed response whatever status comes back, so the result
            // depends on what the server put in that body.
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/AddInvoiceItem/", data);
            return await response.Content.ReadAsAsync<InvoiceItemCreateDataResponse>();
        }

        public async Task<InvoiceItemRemoveDataResponse> RemoveInvoiceItemAsync(string token, InvoiceItemRemoveData data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/RemoveInvoiceItem/", data);
            return await response.Content.ReadAsAsync<InvoiceItemRemoveDataResponse>();
        }

        public async Task<InvoiceItemUpdateDataResponse> UpdateInvoiceItemAsync(string token, InvoiceItemUpdateData data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/UpdateInvoiceItem/", data);
            return await response.Content.ReadAsAsync<InvoiceItemUpdateDataResponse>();
        }

        public async Task<List<PaMoveItem>> GetPriceChangeItemsByAcKeyAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/MoveItem/GetPriceChangeItemsByAcKey/" + acKey);
            return await response.Content.ReadAsAsync<List<PaMoveItem>>();
        }

        public async Task<PaMoveItem> GetPriceChangeItemByIdAsync(string token, string acKey, int anNo)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/MoveItem/GetPriceChangeItemById/" + acKey + "/" + anNo);
            return await response.Content.ReadAsAsync<PaMoveItem>();
        }

        public async Task<List<PaMoveItem>> GetInventoryItemsByAcKeyAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/MoveItem/GetInventoryItemsByAcKey/" + acKey);
            return await response.Content.ReadAsAsync<List<PaMoveItem>>();
        }

        public async Task<PaMoveItem> GetInventoryItemByIdAsync(string token, string acKey, int anNo)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/MoveItem/GetInventoryItemById/" + acKey + "/" + anNo);
            return await response.Content.ReadAsAsync<PaMoveItem>();
        }

        public async Task<InvoiceItemUpdateDataResponse> UpdateInventoryItemAsync(string token, InvoiceItemUpdateData data)
        {
            SetToken(token);
            // Sends the same update contract as UpdateInvoiceItemAsync, but with PUT to a
            // resource-style route instead of POST to an action route.
            var response = await PutAsJsonAsync(ApiUrl + "/MoveItem/InventoryItem/", data);
            return await response.Content.ReadAsAsync<InvoiceItemUpdateDataResponse>();
        }

        public async Task<InventoryGetAllowedShortageRequest> GetAllowedInventoryShortageValuesAsync(string token, InventoryGetAllowedShortageRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/GetAllowedInventoryShortageValues/", data);
            // The response is read back into the same type as the request, so the returned object
            // is whatever values the server filled into that shape.
            return await response.Content.ReadAsAsync<InventoryGetAllowedShortageRequest>();
        }

        public async Task<List<PaMoveItem>> GetTransferItemsByAcKey(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/MoveItem/GetTransferItemsByAcKey/" + acKey);
            return await response.Content.ReadAsAsync<List<PaMoveItem>>();
        }

        public async Task<List<PaMoveItem>> GetCancelInvoiceIdentsAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/MoveItem/GetCancelInvoiceIdents/" + acKey);
            return await response.Content.ReadAsAsync<List<PaMoveItem>>();
        }

        public async Task<bool> MoveItemChgWayOfSale(
            string token,
            MoveItemChgWayOfSaleRequest data
        )
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/MoveItem/MoveItemChgWayOfSale", data);
            // Only the status code is used: any 2xx status gives true and every other status gives
            // false, and the response body is never read.
            return response.IsSuccessStatusCode;
        }
    }
}
