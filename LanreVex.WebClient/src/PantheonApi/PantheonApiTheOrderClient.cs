/*
 * Wraps the Order endpoints of the remote API as typed async calls for lists, single orders and
 * items, saving, deletion, fiscalization, cancellation, calendar data, neighbour navigation and
 * lookups. Most methods pass the token to the inherited SetToken, send through an inherited HTTP
 * helper to a URL built from ApiUrl, and deserialize the body into the result type without
 * checking the status code. A few calls go through the injected helper instead, which takes the
 * token and a path given without ApiUrl. Some methods return only whether the call succeeded, or
 * return raw text or the raw response.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTheOrderClient : PantheonApiBaseClient, IPantheonApiTheOrderClient
    {
        /// <summary>
        /// Used by GetOrdersByDate, GetIdentById and GetFixedAssets, which pass it the token on
        /// each call.
        /// </summary>
        readonly IPantheonApiHelper _apiHelper;

        public PantheonApiTheOrderClient(IApiUrlProvider apiUrlProvider, IPantheonApiHelper apiHelper) : base(apiUrlProvider)
        {
            _apiHelper = apiHelper;
        }

        public async Task<PagedResult<PaOrder>> GetAsync(string token, PaOrderListRequest data)
        {
            SetToken(token);
            // Listing is a POST because the PaOrderListRequest filter travels as a JSON body, and
            // the reply is read as one page of orders.
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/Get", data);

            return await response.Content.ReadAsAsync<PagedResult<PaOrder>>();
        }

        public async Task<PaOrder> GetByIdAsync(string token, string id)
        {
            SetToken(token);
            // The one-argument call resolves to the inherited HTTP GET helper, not this class's
            // two-argument GetAsync, and id is placed in the path unescaped.
            var response = await GetAsync($"{ApiUrl}/Order/{id}");

            return await response.Content.ReadAsAsync<PaOrder>();
        }

        public async Task<List<PaOrderItem>> GetItemsByIdAsync(string token, GetIdentItemsByAcKey model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/GetItemsById", model);
            return await response.Content.ReadAsAsync<List<PaOrderItem>>();
        }

        public async Task<OrderChangeResponse> UpdateIdentTotalPrice(string token, OrderIdentChangePrice model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/UpdateIdentTotalPrice", model);
            return await response.Content.ReadAsAsync<OrderChangeResponse>();
        }

        public async Task<bool> Delete(string token, string id, string type)
        {
            SetToken(token);
            // id and type form consecutive path segments, and the result is only whether the
            // status code was 2xx, so the body is ignored.
            var response = await DeleteAsync($"{ApiUrl}/Order/Remove/{id}/{type}");

            return response.IsSuccessStatusCode;
        }

        public async Task<OrderChangeResponse> DeleteItem(string token, string id, int anNo, bool fromCalendar)
        {
            SetToken(token);
            // fromCalendar is formatted by bool.ToString, so id "K1", anNo 3 and true give
            // ".../Order/K1/3/True".
            var response = await DeleteAsync($"{ApiUrl}/Order/{id}/{anNo}/{fromCalendar}");

            return await response.Content.ReadAsAsync<OrderChangeResponse>();
        }

        public async Task<OrderChangeResponse> UpdateItem(string token, PaOrderItem model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/Item", model);

            return await response.Content.ReadAsAsync<OrderChangeResponse>();
        }

        public async Task<bool> UpdateOrderStatus(string token, string acKey, string status)
        {
            SetToken(token);
            // Both values travel in the path and the request has no body, so null content is
            // passed.
            var response = await PostAsync($"{ApiUrl}/Order/UpdateOrderStatus/{acKey}/{status}",null);

            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<OrderChangeResponse> Save(string token, PaOrder model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/", model);

            return await response.Content.ReadAsAsync<OrderChangeResponse>();
        }

        public async Task<InvoiceFiscalizationResponse> FiscalizeOrder(string token, string acKey)
        {
            SetToken(token);
            // The order key alone goes in the path with a null body, and the body of the reply is
            // read as the fiscalization result.
            var response = await PostAsync($"{ApiUrl}/Order/FiscalizeOrder/{acKey}", null);
            return await response.Content.ReadAsAsync<InvoiceFiscalizationResponse>();
        }

        public async Task<OrderCreateDocumentResponseData> CreateNewDocument(string token, OrderCreateNewDocumentRequest model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/CreateNewDocument", model);
            return await response.Content.ReadAsAsync<OrderCreateDocumentResponseData>();
        }

        public async Task<List<PaTransferStatistic>> GetTransferStatistic(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Order/GetTransferStatistic");

            return await response.Content.ReadAsAsync<List<PaTransferStatistic>>();
        }

        public async Task<bool> CreateFromOrderUpdateDate(string token, CreateFromOrderUpdateDate model)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/CreateFromOrderUpdateDate", model);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<MoveGetOutSumResponse> CheckForOrderTaxReverseItems(string token, MoveGetOutSumRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/CheckForOrderTaxReverseItems", data);
            return await response.Content.ReadAsAsync<MoveGetOutSumResponse>();
        }

        public async Task<CanDeleteOrderResponse> OrderCheckForDelete(string token, string acKey, string type, int? anNo)
        {
            SetToken(token);
            // A null anNo is interpolated as an empty string, so acKey "K", type "T" and no anNo
            // give ".../OrderCheckForDelete/K/T/" with a trailing slash.
            var response = await GetAsync($"{ApiUrl}/Order/OrderCheckForDelete/{acKey}/{type}/{anNo}");
            return await response.Content.ReadAsAsync<CanDeleteOrderResponse>();
        }

        public async Task<MoveGetOutSumResponse> ChangeOrderCurrency(string token, ChangeMoveCurrencyRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/ChangeOrderCurrency", data);
            return await response.Content.ReadAsAsync<MoveGetOutSumResponse>();
        }

        public async Task<string> GetNextAcKey(string token, string acKey, string docType, string filterSubjectId)
        {
            SetToken(token);
            // Next and Prev send the same GetNeighbourRequest shape and differ only in the route.
            // The body is returned as raw text without JSON deserialization.
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/Next", new GetNeighbourRequest { AcKey = acKey, DocType = docType, FilterSubjectId = filterSubjectId });
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetPrevAcKey(string token, string acKey, string docType, string filterSubjectId)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/Prev", new GetNeighbourRequest { AcKey = acKey, DocType = docType, FilterSubjectId = filterSubjectId });
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<OrderCalendarResponse> GetOrdersByDate(string token, OrderCalendarRequest calendarRequest)
        {
            // SetToken is not called here. The token, a path relative to the API root and the
            // calendar request go to the helper, which performs the request and deserialization.
            return await _apiHelper.GetAsync<OrderCalendarResponse>(token, "/Order/get-orders-by-date/", calendarRequest);
        }

        public async Task<PaOrderItem> GetIdentById(string token, string acKey, int anNo)
        {
            // The payload is null because acKey and anNo are already in the path.
            return await _apiHelper.GetAsync<PaOrderItem>(token, $"/Order/get-order-item-by-id/{acKey}/{anNo}", null);
        }

        public async Task<HttpResponseMessage> UpdateCalendar(string token, OrderCalendarData calendarData)
        {
            SetToken(token);
            // Returns the unread HttpResponseMessage, so the caller decides how to treat the
            // status and body.
            return await PostAsJsonAsync($"{ApiUrl}/Order/update-calendar/", calendarData);
        }

        public async Task<IEnumerable<FixedAsset>> GetFixedAssets(string token)
        {
            SetToken(token);
            // The token is set on the base client and also passed to the helper, which sends this
            // request itself.
            return await _apiHelper.GetAsync<IEnumerable<FixedAsset>>(token, "/Order/get-fixed-assets", null);
        }

        public async Task<InvoiceCancelResponseData> CancelOrderAsync(string token, InvoiceCancelData data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/CancelOrder", data);

            return await response.Content.ReadAsAsync<InvoiceCancelResponseData>();
        }

        public async Task<List<PaCancelInvoiceData>> GetFilteredCancelOrdersAsync(string token, string search, string orderType)
        {
            SetToken(token);
            // A null search becomes empty, giving a URL that ends in "/". Otherwise it is escaped,
            // so "a b/c" becomes "a%20b%2Fc" and stays one segment. orderType is inserted
            // unescaped.
            var response = await GetAsync($"{ApiUrl}/Order/GetFilteredCancelOrders/{orderType}/{System.Uri.EscapeDataString(search ?? string.Empty)}");

            return await response.Content.ReadAsAsync<List<PaCancelInvoiceData>>();
        }

        public async Task<List<PaOrderItem>> GetCancelInvoiceIdentsAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Order/GetCancelInvoiceIdents/{acKey}");

            return await response.Content.ReadAsAsync<List<PaOrderItem>>();
        }

        public async Task<string> GetLastInsertedUnfiscalizedInvoice(string token, string docType)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Order/GetLastInsertedUnfiscalizedInvoice/{docType}");

            // Here the status is checked: any non-2xx response yields null instead of reading the
            // body.
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null;
        }

        public async Task<bool> SaveNote(string token, SaveNoteModel data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/SaveNote", data);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<DuplicateResponse> DuplicateOrder(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Order/DuplicateOrder/{acKey}");
            return await response.Content.ReadAsAsync<DuplicateResponse>();
        }

        public async Task<bool> OrderChaPriceClass(string token, RecalculateMoveItemsPrices data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/OrderChaPriceClass", data);
            // Only the status is reported, and any response body is left unread.
            return response.IsSuccessStatusCode;
        }

        public async Task<string> GetOrderSettingsForUser(string token, string docType)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Order/GetOrderSettingsForUser/{docType}");
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<bool> CheckIfWorkerInUse(string token, InvoiceIdentInputCheckModel checkModel)
        {
            SetToken(token);
            // Whatever GenerateProperties returns for checkModel is appended directly after
            // "CheckIfWorkerInUse", with no slash between them.
            var response = await GetAsync($"{ApiUrl}/Order/CheckIfWorkerInUse{PropertyHelper.GenerateProperties(checkModel)}");
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<IEnumerable<Select2Response>> GetFixedAssetDropdownValues(string token, string searchTerm)
        {
            SetToken(token);
            // searchTerm follows the same rule as the cancel-order search: null becomes empty, and
            // other values are escaped into a single path segment.
            var response = await GetAsync($"{ApiUrl}/Order/get-fixed-assets-lookup/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            var lookupItems = await response.Content.ReadAsAsync<IEnumerable<FixedAssetLookupItems>>();

            // Maps each item to a dropdown pair, so InventNum "A1" with Name "Drill" gives Key
            // "A1" and Value "A1 - Drill". Select is deferred, so the projection runs again each
            // time the result is enumerated.
            return lookupItems.Select(x => new Select2Response { Key = x.InventNum, Value = x.InventNum + " - " + x.Name });
        }

        public async Task<List<PaOrder>> GetByDoc1orDoc2(string token, GetBySubjectAndDoc data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/Order/GetByDoc1orDoc2", data);
            return await response.Content.ReadAsAsync<List<PaOrder>>();
        }
    }
}
