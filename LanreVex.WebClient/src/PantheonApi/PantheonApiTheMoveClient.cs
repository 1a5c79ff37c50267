/*
 * Wraps the web service's Move endpoints, plus one pay-orders route, as async methods that each
 * make exactly one HTTP request through helpers inherited from PantheonApiBaseClient. Every method
 * runs the same two steps in the same order: first SetToken with the caller's token, then a GET or
 * POST built from ApiUrl. Inputs reach the server in one of three ways: as a JSON body through
 * PostAsJsonAsync, as a query string produced by PropertyHelper.GenerateProperties, or as scalar
 * values placed in path segments. Replies come back as a typed object through ReadAsAsync, as raw
 * text through ReadAsStringAsync, or, for a few commands, only as the IsSuccessStatusCode flag.
 * The only state the methods share is the token held by the base client.
 */
using System;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Globalization;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the web service's Move endpoints. Each method sets the bearer token first
    /// and then makes one HTTP call. Because SetToken runs on every call, a single instance serves
    /// whatever token the caller passes last. Callers that share one instance across users with
    /// different tokens must not overlap their calls.
    /// </summary>
    public class PantheonApiTheMoveClient : PantheonApiBaseClient, IPantheonApiTheMoveClient
    {
        /// <summary>
        /// The base URL comes from the injected provider through ApiUrl. Every route below is built
        /// as "{ApiUrl}/Move/..." except CheckDocType, which uses "{ApiUrl}/v1/pay-orders/...".
        /// </summary>
        public PantheonApiTheMoveClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        /// <summary>
        /// The list query goes in a POST body rather than the query string, so the filter object is
        /// serialized as JSON and its length is not limited by the URL.
        /// </summary>
        public async Task<PagedResult<WholesaleGridData>> GetAsync(string token, PaMoveListRequest data)
        {
            // SetToken runs before the request is built so that the call goes out under this
            // caller's token rather than one left by an earlier call. Every method below repeats
            // the same pairing, so no method relies on a previous one having set the token.
            SetToken(token);

            // The route is the fixed segment /Move/Get, so paging and filtering come only from the
            // PaMoveListRequest fields. The same request type is posted by the received-bills,
            // price-change, transfer, advance-payment and fiscal list methods further down.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/Get", data);
            // ReadAsAsync runs whatever the status code is. An error response is deserialized into
            // the result type, or it throws if the body does not fit. The status is never checked
            // here, and the same holds for every method that reads a typed result.
            var result = await response.Content.ReadAsAsync<PagedResult<WholesaleGridData>>();

            // The deserialized page is handed back exactly as ReadAsAsync produced it. Paging
            // values are neither checked nor adjusted on this side.
            return result;
        }

        /// <summary>
        /// acKey is placed straight into the path without escaping. A key containing '/', '?' or
        /// '#' changes the route. The same applies to every path segment built from a string below, except the search text.
        /// </summary>
        public async Task<PaMove> GetByIdAsync(string token, string acKey)
        {
            SetToken(token);

            // The key is the last path segment. For example, acKey "K1" gives
            // ".../Move/GetById/K1", while a null acKey interpolates as an empty string and leaves
            // the URL ending in "GetById/".
            var response = await GetAsync($"{ApiUrl}/Move/GetById/{acKey}");
            var result = await response.Content.ReadAsAsync<PaMove>();

            return result;
        }

        public async Task<bool> CheckFiscalSalesBookExists(string token, string fiscSalesBookDocNo)
        {
            SetToken(token);

            // The document number is the only input and travels as the last path segment. The
            // answer is the response body read as a JSON bool, not the HTTP status.
            var response = await GetAsync($"{ApiUrl}/Move/CheckFiscalSalesBookExists/{fiscSalesBookDocNo}");
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<InvoiceCreateDataResponse> CreateInvoiceAsync(string token, InvoiceCreateData data)
        {
            SetToken(token);

            // The whole InvoiceCreateData is posted as JSON. The reply type
            // InvoiceCreateDataResponse is also returned by CreateReceivedBillAsync, so both
            // creation paths hand back the same shape.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CreateInvoice", data);
            var result = await response.Content.ReadAsAsync<InvoiceCreateDataResponse>();

            return result;
        }

        public async Task<WholesaleRemoveResponseData> RemoveInvoiceAsync(string token, string acKey)
        {
            SetToken(token);

            // Removal is requested with a GET keyed only by acKey in the path. The server's
            // verdict comes back in WholesaleRemoveResponseData.
            var response = await GetAsync($"{ApiUrl}/Move/RemoveInvoice/{acKey}");
            var result = await response.Content.ReadAsAsync<WholesaleRemoveResponseData>();

            return result;
        }

        public async Task<InvoiceUpdateResponseData> UpdateInvoiceAsync(string token, InvoiceUpdateData data)
        {
            SetToken(token);

            // Updates post the full InvoiceUpdateData body. The reply type
            // InvoiceUpdateResponseData is shared with UpdateReceivedBillAsync.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/UpdateInvoice", data);
            var result = await response.Content.ReadAsAsync<InvoiceUpdateResponseData>();

            return result;
        }

        public async Task<PaMoveInvoice> GetInvoiceByIdAsync(string token, string acKey)
        {
            SetToken(token);

            // The Invoice/{acKey} route is also read by GetInvoiceByIdAsync1. This method
            // deserializes the reply into the full PaMoveInvoice type.
            var response = await GetAsync($"{ApiUrl}/Move/Invoice/{acKey}");
            var result = await response.Content.ReadAsAsync<PaMoveInvoice>();

            return result;
        }

        /// <summary>
        /// This calls the same route as GetInvoiceByIdAsync and only deserializes it into the
        /// smaller InvoiceRedux shape. Any property of InvoiceRedux missing from the response keeps
        /// its default value.
        /// </summary>
        public async Task<InvoiceRedux> GetInvoiceByIdAsync1(string token, string acKey)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Move/Invoice/{acKey}");
            var result = await response.Content.ReadAsAsync<InvoiceRedux>();

            return result;
        }

        public async Task<List<PaMove>> GetMovesForDocType(string token, string docType)
        {
            SetToken(token);

            // docType alone selects the list, and no paging parameters are sent. Whatever list the
            // server returns is deserialized in one piece into List<PaMove>.
            var response = await GetAsync($"{ApiUrl}/Move/GetMovesForDocType/{docType}");
            var result = await response.Content.ReadAsAsync<List<PaMove>>();

            return result;
        }

        /// <summary>
        /// A null or empty search leaves a trailing "/" on the route, so the server may match a
        /// different route or none.
        /// </summary>
        public async Task<List<PaMove>> GetFilteredMovesForDocType(string token, string docType, string search)
        {
            SetToken(token);

            // Only search passes through Uri.EscapeDataString, which turns "a b/c" into
            // "a%20b%2Fc" so that spaces and slashes stay inside one segment. docType is inserted
            // as given.
            var response = await GetAsync($"{ApiUrl}/Move/GetFilteredMovesForDocType/{docType}/{System.Uri.EscapeDataString(search ?? string.Empty)}");
            var result = await response.Content.ReadAsAsync<List<PaMove>>();

            return result;
        }

        public async Task<InvoiceRedux> GetLastInvoiceByDocTypeAsync1(string token, string docType)
        {
            SetToken(token);

            // The route is named GetLastInvoiceRedux, and the reply is read into the same
            // InvoiceRedux shape that GetInvoiceByIdAsync1 uses.
            var response = await GetAsync($"{ApiUrl}/Move/GetLastInvoiceRedux/{docType}");
            var result = await response.Content.ReadAsAsync<InvoiceRedux>();

            return result;
        }

        /// <summary>
        /// This is the only typed read that checks the status code. On a non-success status it
        /// returns null, so a null result means the request failed, not that no invoice exists. On
        /// success the body is returned as raw text, so a JSON string value keeps its surrounding
        /// quotes.
        /// </summary>
        public async Task<string> GetLastInsertedUnfiscalizedInvoice(string token, string docType)
        {
            SetToken(token);

            // docType goes unescaped into the path.
            var response = await GetAsync($"{ApiUrl}/Move/GetLastInsertedUnfiscalizedInvoice/{docType}");
            // acKey starts as null and is assigned only inside the success branch. That is how a
            // non-success status turns into a null return without reading the body.
            string acKey = null;

            if (response.IsSuccessStatusCode)
            {
                acKey = await response.Content.ReadAsStringAsync();
            }

            return acKey;
        }

        public async Task<InvoiceCancelResponseData> CancelInvoiceAsync(string token, InvoiceCancelData data)
        {
            SetToken(token);

            // The cancellation data is posted as JSON. InvoiceCancelResponseData is the reply type
            // here and also for CancelInvoiceAndCreateCopyAsync and AdvancePaymentCancelAsync.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CancelInvoice", data);
            var result = await response.Content.ReadAsAsync<InvoiceCancelResponseData>();

            return result;
        }

        /// <summary>
        /// This uses the same request and response types as CancelInvoiceAsync but hits a different
        /// endpoint, which also creates a copy on the server side.
        /// </summary>
        public async Task<InvoiceCancelResponseData> CancelInvoiceAndCreateCopyAsync(string token, InvoiceCancelData data)
        {
            SetToken(token);

            // Only the route name differs from CancelInvoiceAsync. The body, the serialization and
            // the reply handling are identical.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CancelInvoiceAndCreateCopy", data);
            var result = await response.Content.ReadAsAsync<InvoiceCancelResponseData>();

            return result;
        }

        /// <summary>
        /// GET with the filter flattened into a query string by PropertyHelper.GenerateProperties.
        /// The route name is followed directly by its output, so that helper is expected to supply
        /// the leading "?".
        /// </summary>
        public async Task<PagedResultIssuedBills<PaMove>> GetIssuedBillsAsync(string token, IssuedBillsRequest data)
        {
            SetToken(token);

            // The issued-bills queries are all sent as GET query strings, unlike
            // GetReceivedBillsAsync, which posts a JSON body.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBills{PropertyHelper.GenerateProperties(data)}");
            // Issued-bill reports deserialize into PagedResultIssuedBills rather than PagedResult,
            // with the row type as the generic argument, which here is PaMove.
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<PaMove>>();

            return result;
        }

        public async Task<PagedResultIssuedBills<PaMoveItem>> GetIssuedBillsDetailedAsync(string token, IssuedBillsDetailedRequest data)
        {
            SetToken(token);

            // Uses the same query-string pattern as GetIssuedBillsAsync with an
            // IssuedBillsDetailedRequest filter, but the rows are typed as PaMoveItem.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBillsDetailed{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<PaMoveItem>>();

            return result;
        }

        public async Task<PagedResultIssuedBills<IssuedBillsByItemsResponse>> GetIssuedBillsByItemsAsync(string token, IssuedBillsDetailedRequest data)
        {
            SetToken(token);

            // IssuedBillsDetailedRequest is reused here and in
            // GetIssuedBillsChronologicallyByCopiesWithFiscNumAsync. One filled filter object can
            // therefore be sent to several report routes, and only the row type of the page
            // changes.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBillsByItems{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<IssuedBillsByItemsResponse>>();

            return result;
        }

        public async Task<PagedResultIssuedBills<IssuedBillsByCategoryResponse>> GetIssuedBillsByCategoryAsync(string token, IssuedBillsByCategoryRequest data)
        {
            SetToken(token);

            // Each grouping report has its own request type, here IssuedBillsByCategoryRequest,
            // flattened by the same PropertyHelper call. Its rows come back as
            // IssuedBillsByCategoryResponse.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBillsByCategory{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<IssuedBillsByCategoryResponse>>();

            return result;
        }

        public async Task<PagedResultIssuedBills<IssuedBillsByClerkResponse>> GetIssuedBillsByClerkAsync(string token, IssuedBillsByClerkRequest data)
        {
            SetToken(token);

            // Grouping by clerk follows the category report's pattern, with
            // IssuedBillsByClerkRequest flattened into the query and IssuedBillsByClerkResponse
            // rows in the page.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBillsByClerk{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<IssuedBillsByClerkResponse>>();

            return result;
        }

        public async Task<PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse>> GetIssuedBillsByPaymentMethodAsync(string token, IssuedBillsByPaymentMethodRequest data)
        {
            SetToken(token);

            // Same query-string report pattern, with the request and row types specific to
            // grouping by payment method.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBillsByPaymentMethod{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse>>();

            return result;
        }

        /// <summary>
        /// Only the HTTP status is reported. Any response body is ignored, so a failure reason sent
        /// by the server is lost.
        /// </summary>
        public async Task<bool> PrintInvoiceAsync(string token, string acKey, bool ignoreCopy = false)
        {
            SetToken(token);

            // The bool is interpolated with its default ToString, giving "True" or "False" in the
            // query string. acKey is not URL-encoded here either, so '&' or '#' in a key would
            // break the query.
            var response = await GetAsync($"{ApiUrl}/Move/PrintInvoice?acKey={acKey}&ignoreCopy={ignoreCopy}");

            // IsSuccessStatusCode covers the 200 to 299 range. A reply such as 404 or 500
            // therefore yields false rather than being raised from this method.
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// isTip and machineName are both path segments. A bool becomes "True" or "False". When
        /// machineName is null the URL ends in "/", which the server route has to accept.
        /// </summary>
        public async Task<InvoiceFiscalizationResponse> FiscalizeInvoice(string token, string acKey, bool isTip = false, string machineName = null)
        {
            SetToken(token);

            // PostAsync is called with no content, because all inputs travel in the URL.
            var response = await PostAsync($"{ApiUrl}/Move/FiscalizeInvoice/{acKey}/{isTip}/{machineName}", null);
            // With the default arguments the path ends in "/{acKey}/False/". Passing isTip true
            // and machineName "M1" gives "/{acKey}/True/M1".
            var result = await response.Content.ReadAsAsync<InvoiceFiscalizationResponse>();

            return result;
        }

        public async Task<List<InvoiceFiscalizationResponse>> FiscalizeInvoices(string token, BillsFiscalizationData data)
        {
            SetToken(token);

            // This is the batch counterpart of FiscalizeInvoice. One JSON body carries the whole
            // BillsFiscalizationData, and the reply is a list of the same
            // InvoiceFiscalizationResponse type that FiscalizeInvoice returns singly.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/FiscalizeInvoices", data);
            var result = await response.Content.ReadAsAsync<List<InvoiceFiscalizationResponse>>();

            return result;
        }

        public async Task<InvoiceFiscalizationPrintersResponsesResponse> FiscalizationResponse(string token, InvoiceFiscalizationPrintersResponsesRequest model)
        {
            SetToken(token);

            // The model is posted as JSON to the FiscalizationResponse route. Its reply type
            // differs from the InvoiceFiscalizationResponse returned by the fiscalize methods.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/FiscalizationResponse", model);
            var result = await response.Content.ReadAsAsync<InvoiceFiscalizationPrintersResponsesResponse>();

            return result;
        }

        public async Task<PagedResultIssuedBills<PaBillsChronologicallyByCopies>> GetIssuedBillsChronologicallyByCopiesWithFiscNumAsync(string token, IssuedBillsDetailedRequest data)
        {
            SetToken(token);

            // The chronological copies report takes the shared IssuedBillsDetailedRequest in the
            // query string and returns PaBillsChronologicallyByCopies rows.
            var response = await GetAsync($"{ApiUrl}/Move/GetIssuedBillsChronologicallyByCopiesWithFiscNum{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<PaBillsChronologicallyByCopies>>();

            return result;
        }

        public async Task<PagedResultIssuedBills<PaUnconfirmedBills>> GetUnconfirmedIssuedBills(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // Like GetFiscalTipsOverview, this method flattens a PaMoveListRequest into the query
            // string, while the other methods taking that type post it as JSON. Only the fields
            // that PropertyHelper.GenerateProperties emits reach the server.
            var response = await GetAsync($"{ApiUrl}/Move/GetUnconfirmedIssuedBills{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<PaUnconfirmedBills>>();

            return result;
        }

        /// <summary>
        /// This GET starts server-side fiscalization of every unconfirmed invoice, so it is not a
        /// side-effect-free read. Automatic retries could fiscalize documents twice.
        /// </summary>
        public async Task<List<InvoiceFiscalizationResponse>> FiscalizeAllUnconfirmedInvoices(string token)
        {
            SetToken(token);

            // No argument besides the token is sent, so the set of invoices handled is decided on
            // the server.
            var response = await GetAsync($"{ApiUrl}/Move/FiscalizeAllUnconfirmedInvoices");
            var result = await response.Content.ReadAsAsync<List<InvoiceFiscalizationResponse>>();

            return result;
        }

        public async Task<PagedResultReceivedBills<PaMove>> GetReceivedBillsAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // Received bills come back in their own page type, PagedResultReceivedBills, distinct
            // from the PagedResultIssuedBills used by the issued-bill reports. The filter is
            // posted as a JSON body.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetReceivedBills", data);
            var result = await response.Content.ReadAsAsync<PagedResultReceivedBills<PaMove>>();

            return result;
        }

        public async Task<InvoiceCreateDataResponse> CreateReceivedBillAsync(string token, ReceivedBillUpdateData data)
        {
            SetToken(token);

            // CreateReceivedBillAsync and UpdateReceivedBillAsync both take
            // ReceivedBillUpdateData. Only the route tells the server whether to create or to
            // update.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CreateReceivedBill", data);
            var result = await response.Content.ReadAsAsync<InvoiceCreateDataResponse>();

            return result;
        }

        public async Task<InvoiceUpdateResponseData> UpdateReceivedBillAsync(string token, ReceivedBillUpdateData data)
        {
            SetToken(token);

            // Same body type as CreateReceivedBillAsync, but the reply is the invoice update type,
            // InvoiceUpdateResponseData.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/UpdateReceivedBill", data);
            var result = await response.Content.ReadAsAsync<InvoiceUpdateResponseData>();

            return result;
        }

        public async Task<PagedResult<PaMove>> GetPriceChangeListAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // The price-change list posts a PaMoveListRequest and is read into the generic
            // PagedResult<PaMove>, the same page type GetTransfersAsync and
            // GetAdvancePaymentsAsync use.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetPriceChangeList", data);
            var result = await response.Content.ReadAsAsync<PagedResult<PaMove>>();

            return result;
        }

        /// <summary>
        /// The new document's key comes back as the raw response body. Nothing checks the status,
        /// so on failure the error body is returned as if it were a key.
        /// </summary>
        public async Task<string> CreatePriceChangeDoc(string token, CreatePriceChangeRequest data)
        {
            SetToken(token);

            // Although this call creates a document, the request object is flattened into a GET
            // query string in the same way as the issued-bills reports.
            var response = await GetAsync($"{ApiUrl}/Move/CreatePriceChangeDoc{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsStringAsync();

            return result;
        }

        public async Task<IsPriceChangeValidResponse> IsPriceChangeValid(string token, string acKey)
        {
            SetToken(token);

            // Validation takes the key as a path segment and returns IsPriceChangeValidResponse.
            // ConfirmPriceChange instead posts a GetByIdRequest body.
            var response = await GetAsync($"{ApiUrl}/Move/IsPriceChangeValid/{acKey}");
            var result = await response.Content.ReadAsAsync<IsPriceChangeValidResponse>();

            return result;
        }

        public async Task<bool> ConfirmPriceChange(string token, GetByIdRequest data)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/Move/ConfirmPriceChange", data);
            // The confirmation result is the body read as a JSON bool, not the status code, which
            // differs from PrintInvoiceAsync and SetCEInvoiceData.
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<bool> InventoryState(string token, InventoryStateRequest data)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/Move/InventoryState", data);
            // The inventory state query is posted as JSON, and its answer is a bare bool read from
            // the body.
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<InventoryConfirmResponse> ConfirmInventory(string token, ConfirmInventoryRequest data)
        {
            SetToken(token);

            var response = await PostAsJsonAsync($"{ApiUrl}/Move/ConfirmInventory", data);
            // Confirmation posts a ConfirmInventoryRequest and returns the richer
            // InventoryConfirmResponse rather than a bool.
            var result = await response.Content.ReadAsAsync<InventoryConfirmResponse>();

            return result;
        }

        /// <summary>
        /// The fiscal printer commands that follow (PrinterCut, XReport, ZReport, deposit and
        /// drawer) are sent as GET even though they act on the printer. Each is addressed by
        /// docType and machineName in the path.
        /// </summary>
        public async Task<FiscalPrinterResponse> PrinterCut(string token, string docType, string machineName)
        {
            SetToken(token);

            // PrinterCut, XReport and ZReport share the route shape
            // /Move/{action}/{docType}/{machineName}. For example, docType "R" and machineName
            // "POS1" give "/Move/PrinterCut/R/POS1".
            var response = await GetAsync($"{ApiUrl}/Move/PrinterCut/{docType}/{machineName}");
            var result = await response.Content.ReadAsAsync<FiscalPrinterResponse>();

            return result;
        }

        public async Task<FiscalPrinterResponse> XReport(string token, string docType, string machineName)
        {
            SetToken(token);

            // Apart from the action segment, the X report call is identical to PrinterCut.
            var response = await GetAsync($"{ApiUrl}/Move/XReport/{docType}/{machineName}");
            var result = await response.Content.ReadAsAsync<FiscalPrinterResponse>();

            return result;
        }

        public async Task<FiscalPrinterResponse> PReport(string token, string docType, DateTime dateFrom, DateTime dateTo, string machineName)
        {
            // Both dates are formatted on the client. A DateTime of Unspecified kind gets no
            // suffix, Utc gets "Z", and Local gets the machine's current offset, so the same
            // instant can produce different segments.
            SetToken(token);

            // The "o" round-trip format writes colons, for example
            // 2024-03-01T00:00:00.0000000+01:00, inside a path segment. The server must accept
            // that, and the kind of each DateTime decides whether an offset or "Z" appears.
            var response = await GetAsync($"{ApiUrl}/Move/PReport/{docType}/{dateFrom:o}/{dateTo:o}/{machineName}");
            // The reply type is the same FiscalPrinterResponse as the other printer commands. Only
            // the date range sets this route apart.
            var result = await response.Content.ReadAsAsync<FiscalPrinterResponse>();

            return result;
        }

        public async Task<FiscalPrinterResponse> ZReport(string token, string docType, string machineName)
        {
            SetToken(token);

            // The Z report uses the same addressing and reply type as XReport, with only the
            // action segment changed.
            var response = await GetAsync($"{ApiUrl}/Move/ZReport/{docType}/{machineName}");
            var result = await response.Content.ReadAsAsync<FiscalPrinterResponse>();

            return result;
        }

        public async Task<FiscalPrinterResponse> FiscalPrinterDeposit(string token, string docType, decimal amount, string machineName)
        {
            SetToken(token);

            // The invariant culture with "0.00" always gives '.' as the separator and two
            // decimals, for example 1234.5 becomes "1234.50". Thousands separators never appear,
            // and extra decimals are rounded, so 10.005 is sent as "10.01".
            var response = await GetAsync($"{ApiUrl}/Move/FiscalPrinterDeposit/{docType}/{amount.ToString("0.00", CultureInfo.InvariantCulture)}/{machineName}");
            // A negative amount keeps its sign, so -5 is sent as "-5.00", and zero is sent as
            // "0.00". No range check is applied before sending.
            var result = await response.Content.ReadAsAsync<FiscalPrinterResponse>();

            return result;
        }

        public async Task<FiscalPrinterResponse> FiscalPrinterOpenDrawer(string token, string docType, string machineName)
        {
            SetToken(token);

            // Only the docType and machineName are sent, with no amount or document key.
            var response = await GetAsync($"{ApiUrl}/Move/FiscalPrinterOpenDrawer/{docType}/{machineName}");
            var result = await response.Content.ReadAsAsync<FiscalPrinterResponse>();

            return result;
        }

        public async Task<DocTypeSupportedMethods> GetDocTypeSupportedMethods(string token, string docType, string machineName)
        {
            SetToken(token);

            // The same docType and machineName pair that addresses the printer commands is sent
            // here, and the answer is read into DocTypeSupportedMethods.
            var response = await GetAsync($"{ApiUrl}/Move/DocTypeSupportedMethods/{docType}/{machineName}");
            var result = await response.Content.ReadAsAsync<DocTypeSupportedMethods>();

            return result;
        }

        public async Task<StatusResponse> ApproveAsync(string token, string acKey)
        {
            SetToken(token);

            // Here the key comes before the action segment ("/Move/{acKey}/Approve"), unlike most
            // routes in this client.
            var response = await GetAsync($"{ApiUrl}/Move/{acKey}/Approve");
            // The reply type StatusResponse is shared with CheckDocType and GetMoveStatus.
            var result = await response.Content.ReadAsAsync<StatusResponse>();

            return result;
        }

        /// <summary>
        /// When anNo is null, the interpolation gives an empty last segment, so the URL ends in
        /// "/".
        /// </summary>
        public async Task<CanDeleteResponse> InvoiceCheckForDelete(string token, string acKey, string type, int? anNo)
        {
            SetToken(token);

            // For example, acKey "K", type "T" and anNo 7 make the URL end in
            // "/InvoiceCheckForDelete/K/T/7".
            var response = await GetAsync($"{ApiUrl}/Move/InvoiceCheckForDelete/{acKey}/{type}/{anNo}");
            var result = await response.Content.ReadAsAsync<CanDeleteResponse>();

            return result;
        }

        public async Task<PagedResult<PaMove>> GetTransfersAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // Transfers post the shared PaMoveListRequest as JSON and come back in the generic
            // PagedResult<PaMove>.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetTransfers", data);
            var result = await response.Content.ReadAsAsync<PagedResult<PaMove>>();

            return result;
        }

        public async Task<CashRegCalcPayedResponse> CashRegCalcPayed(string token, string acKey, string type)
        {
            SetToken(token);

            // acKey and then type form the last two segments.
            // InvoiceCheckForCashExpenditureOrTransfer uses the same pair in the same order.
            var response = await GetAsync($"{ApiUrl}/Move/CashRegCalcPayed/{acKey}/{type}");
            var result = await response.Content.ReadAsAsync<CashRegCalcPayedResponse>();

            return result;
        }

        public async Task<CashRegCreFromMoveResponse> CashRegCreFromMove(string token, CashRegCreFromMoveRequest data)
        {
            SetToken(token);

            // The request is posted as JSON, and CashRegCreFromMoveResponse carries the server's
            // reply.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CashRegCreFromMove", data);
            var result = await response.Content.ReadAsAsync<CashRegCreFromMoveResponse>();

            return result;
        }

        public async Task<CommissionPrepareResponse> CommissionCheckPrepareData(string token, CommissionCheckData data)
        {
            SetToken(token);

            // CommissionCheckPrepareData and CommissionCheckCreate post the same
            // CommissionCheckData type to different routes and get different reply types. One
            // filled object can therefore be sent to both.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CommissionCheckPrepareData", data);
            var result = await response.Content.ReadAsAsync<CommissionPrepareResponse>();

            return result;
        }

        public async Task<CommissionCreateResponse> CommissionCheckCreate(string token, CommissionCheckData data)
        {
            SetToken(token);

            // Same body type as the preparation call, but the reply is read into
            // CommissionCreateResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CommissionCheckCreate", data);
            var result = await response.Content.ReadAsAsync<CommissionCreateResponse>();

            return result;
        }

        public async Task<MoveGetOutSumResponse> CheckForMoveTaxReverseItems(string token, MoveGetOutSumRequest data)
        {
            SetToken(token);

            // Issued moves are checked with MoveGetOutSumRequest and MoveGetOutSumResponse.
            // Received bills use the separate In types in the next method.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CheckForMoveTaxReverseItems", data);
            var result = await response.Content.ReadAsAsync<MoveGetOutSumResponse>();

            return result;
        }

        public async Task<MoveGetInSumResponse> CheckForReceivedBillTaxReverseItems(string token, MoveGetInSumRequest data)
        {
            SetToken(token);

            // This is the received-bill counterpart of CheckForMoveTaxReverseItems, using
            // MoveGetInSumRequest and MoveGetInSumResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CheckForReceivedBillTaxReverseItems", data);
            var result = await response.Content.ReadAsAsync<MoveGetInSumResponse>();

            return result;
        }

        public async Task<PagedResult<PaMove>> GetAdvancePaymentsAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // Advance payments are listed through the same JSON-posted PaMoveListRequest and
            // generic page type as transfers.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetAdvancePayments", data);
            var result = await response.Content.ReadAsAsync<PagedResult<PaMove>>();

            return result;
        }

        public async Task<AdvancePaymentCreateResponse> CreateAdvancePaymentAsync(string token, AdvancePaymentCreateRequest data)
        {
            SetToken(token);

            // Creation posts AdvancePaymentCreateRequest and reads AdvancePaymentCreateResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CreateAdvancePayment", data);
            var result = await response.Content.ReadAsAsync<AdvancePaymentCreateResponse>();

            return result;
        }

        public async Task<List<PaLinkMoveItemOrderItem>> GetAdvancePaymentsForOrderAsync(string token, string acKey)
        {
            SetToken(token);

            // The order key is the last path segment, and the links come back as a list of
            // PaLinkMoveItemOrderItem.
            var response = await GetAsync($"{ApiUrl}/Move/GetAdvancePaymentsForOrder/{acKey}");
            var result = await response.Content.ReadAsAsync<List<PaLinkMoveItemOrderItem>>();

            return result;
        }

        public async Task<List<PaMoveAdvancePaymentLinksResponse>> MoveAdvancePaymentLinksAsync(string token, PaMoveAdvancePaymentLinksRequest data)
        {
            SetToken(token);

            // MoveAdvancePaymentLinksAsync and AdvancePaymentStornoPreparedData post the same
            // request type and read the same list type. Only the route differs.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/MoveAdvancePaymentLinks", data);
            var result = await response.Content.ReadAsAsync<List<PaMoveAdvancePaymentLinksResponse>>();

            return result;
        }

        public async Task<List<PaMoveAdvancePaymentLinksResponse>> AdvancePaymentStornoPreparedData(string token, PaMoveAdvancePaymentLinksRequest data)
        {
            SetToken(token);

            // Storno preparation uses the links request and reply types from the previous method.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/AdvancePaymentStornoPreparedData", data);
            var result = await response.Content.ReadAsAsync<List<PaMoveAdvancePaymentLinksResponse>>();

            return result;
        }

        /// <summary>
        /// The open prepayment amount arrives as a bare JSON decimal. A failure body that is not a
        /// number makes ReadAsAsync throw.
        /// </summary>
        public async Task<decimal> MovePrePayOpen(string token, string acKey)
        {
            SetToken(token);

            // The key is the only input, and the reply body is read as a decimal, so a JSON number
            // such as 150.25 becomes 150.25m.
            var response = await GetAsync($"{ApiUrl}/Move/MovePrePayOpen/{acKey}");
            var result = await response.Content.ReadAsAsync<decimal>();

            return result;
        }

        public async Task<PaAdvancePaymentConfirmationResponse> AdvancePaymentConfirmation(string token, PaAdvancePaymentConfirmation data)
        {
            SetToken(token);

            // The confirmation is posted as JSON and read into
            // PaAdvancePaymentConfirmationResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/AdvancePaymentConfirmation", data);
            var result = await response.Content.ReadAsAsync<PaAdvancePaymentConfirmationResponse>();

            return result;
        }

        public async Task<MoveGetOutSumResponse> ChangeMoveCurrency(string token, ChangeMoveCurrencyRequest data)
        {
            SetToken(token);

            // ChangeMoveCurrency, RecalculateMoveWithFxRate and RecalculateMovePositions all
            // return MoveGetOutSumResponse, the same type as CheckForMoveTaxReverseItems. Their
            // replies can be handled alike.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/ChangeMoveCurrency", data);
            var result = await response.Content.ReadAsAsync<MoveGetOutSumResponse>();

            return result;
        }

        public async Task<MoveGetOutSumResponse> RecalculateMoveWithFxRate(string token, ChangeInvoiceFxRate model)
        {
            SetToken(token);

            // The rate change model is posted as JSON, and the reply shares the recalculation
            // response type.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/RecalculateMoveWithFxRate", model);
            var result = await response.Content.ReadAsAsync<MoveGetOutSumResponse>();

            return result;
        }


        public async Task<MoveGetOutSumResponse> RecalculateMovePositions(string token, RecalculateMovePositions model)
        {
            SetToken(token);

            // Position recalculation follows the same post-and-read pattern as the rate change
            // above.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/RecalculateMovePositions", model);
            var result = await response.Content.ReadAsAsync<MoveGetOutSumResponse>();

            return result;
        }

        public async Task<List<PaCancelInvoiceData>> GetFilteredCancelInvoicesAsync(string token, string search, string moveType)
        {
            SetToken(token);

            // The segment order is moveType and then search, the reverse of the parameter order.
            var response = await GetAsync($"{ApiUrl}/Move/GetFilteredCancelInvoices/{moveType}/{System.Uri.EscapeDataString(search ?? string.Empty)}");
            // The reply rows are PaCancelInvoiceData, not PaMove.
            var result = await response.Content.ReadAsAsync<List<PaCancelInvoiceData>>();

            return result;
        }

        public async Task<List<PaMove>> GetFilteredAsync(string token, string search)
        {
            SetToken(token);

            // search is the only segment. A null becomes an empty string before escaping, so the
            // URL then ends in "GetFiltered/".
            var response = await GetAsync($"{ApiUrl}/Move/GetFiltered/{System.Uri.EscapeDataString(search ?? string.Empty)}");
            var result = await response.Content.ReadAsAsync<List<PaMove>>();

            return result;
        }

        public async Task<PaasPrintingErrorResponse> IssuedInvoicesBillingMEPrint(string token, IssuedInvoiceBillingPrintModel data)
        {
            SetToken(token);

            // The route names do not all match the method names: this method posts to
            // InvoiceBillingPrintME, and TradeRecordsPrint posts to TradeRecordsPaasPrint. All
            // four billing print calls read PaasPrintingErrorResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/InvoiceBillingPrintME", data);
            var result = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();

            return result;
        }

        public async Task<PaasPrintingErrorResponse> IssuedInvoicesBillingDiffInPricePrint(string token, IssuedInvoiceBillingPrintModel data)
        {
            SetToken(token);

            // Same IssuedInvoiceBillingPrintModel body as the ME print, sent to the
            // IssuedInvoicesBillingDiffInPrice route.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/IssuedInvoicesBillingDiffInPrice", data);
            var result = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();

            return result;
        }

        public async Task<PaasPrintingErrorResponse> IssuedInvoicesBillingKEP(string token, IssuedInvoiceBillingKEPPrintModel data)
        {
            SetToken(token);

            // This is the only billing print call that takes IssuedInvoiceBillingKEPPrintModel
            // instead of IssuedInvoiceBillingPrintModel.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/IssuedInvoicesBillingKEP", data);
            var result = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();

            return result;
        }

        public async Task<PaasPrintingErrorResponse> TradeRecordsPrint(string token, IssuedInvoiceBillingPrintModel data)
        {
            SetToken(token);

            // Reuses IssuedInvoiceBillingPrintModel and the print error reply type.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/TradeRecordsPaasPrint", data);
            var result = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();

            return result;
        }

        /// <summary>
        /// The print options are wrapped into a PaasPrintModel and posted as JSON. The optional
        /// signature bytes are serialized with the rest of the body.
        /// </summary>
        public async Task<PaasPrintingErrorResponse> PAASPrintByAcKeyAndTypeAsync(string token, string acKey, string type, bool fiscalize, string checksum = null, string dialogResponse = null, byte[] signature = null)
        {
            SetToken(token);

            // The model is built inline from the arguments. Every field the server receives comes
            // from this call's parameters, and the optional ones keep their null defaults unless
            // passed.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/PAASPrintByAcKeyAndType", new PaasPrintModel() { AcKey = acKey, Type = type, Fiscalize = fiscalize, Checksum = checksum, DialogResponse = dialogResponse, Signature = signature });
            var result = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();

            return result;
        }

        /// <summary>
        /// The neighbouring document's key comes back as a raw string, just as in GetPrevAcKey.
        /// Whatever the server returns when there is no next document is passed through unchanged.
        /// </summary>
        public async Task<string> GetNextAcKey(string token, string acKey, string docType)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Move/Next/{acKey}/{docType}");
            var result = await response.Content.ReadAsStringAsync();

            return result;
        }

        public async Task<string> GetPrevAcKey(string token, string acKey, string docType)
        {
            SetToken(token);

            // This mirrors GetNextAcKey on the Prev route, with the key first and the docType
            // second. The body text is returned as read.
            var response = await GetAsync($"{ApiUrl}/Move/Prev/{acKey}/{docType}");
            var result = await response.Content.ReadAsStringAsync();

            return result;
        }


        public async Task<PagedResultIssuedBills<FiscUnfiscalizedInvoice>> GetFiscUnfiscalizedListAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // The filter is posted as JSON, but the page type is PagedResultIssuedBills, the same
            // page and row types GetFiscalTipsOverview returns.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetFiscUnfiscalizedList", data);
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<FiscUnfiscalizedInvoice>>();

            return result;
        }


        public async Task<PagedResultIssuedBills<FiscalFixDocument>> GetFiscalFixDocumentOverviewAsync(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // Same JSON-posted list pattern, with FiscalFixDocument rows.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetFiscalFixDocumentOverview", data);
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<FiscalFixDocument>>();

            return result;
        }

        public async Task<bool> InvoiceCheckForCashExpenditureOrTransfer(string token, string acKey, string type)
        {
            SetToken(token);

            // The result is the body read as a bool, with acKey and type as path segments.
            var response = await GetAsync($"{ApiUrl}/Move/InvoiceCheckForCashExpenditureOrTransfer/{acKey}/{type}");
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<List<AdvancePaymentCancelItem>> AdvancePaymentPrepareCancelAsync(string token, AdvancePaymentCancel data)
        {
            SetToken(token);

            // AdvancePaymentPrepareCancelAsync and AdvancePaymentCancelAsync post the same
            // AdvancePaymentCancel body. The first returns cancel items, and the second returns
            // the shared InvoiceCancelResponseData.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/AdvancePaymentPrepareCancel", data);
            var result = await response.Content.ReadAsAsync<List<AdvancePaymentCancelItem>>();

            return result;
        }

        public async Task<InvoiceCancelResponseData> AdvancePaymentCancelAsync(string token, AdvancePaymentCancel data)
        {
            SetToken(token);

            // Same body as the preparation call. The reply uses the invoice cancellation type.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/AdvancePaymentCancel", data);
            var result = await response.Content.ReadAsAsync<InvoiceCancelResponseData>();

            return result;
        }

        public async Task<List<PaConnectionData>> GetInvoiceAdvancePaymentCancelByAcKeyAsync(string token, string acKey)
        {
            SetToken(token);

            // The key is the last segment, and the reply is a list of PaConnectionData, the type
            // the link wizards also return.
            var response = await GetAsync($"{ApiUrl}/Move/GetInvoiceAdvancePaymentCancelByAcKey/{acKey}");
            var result = await response.Content.ReadAsAsync<List<PaConnectionData>>();

            return result;
        }

        public async Task<List<PaLinkMoveMove>> GetInvoiceAdvancePaymentConnectionsAsync(string token, string acKey)
        {
            SetToken(token);

            // Same key-in-path pattern, with PaLinkMoveMove rows.
            var response = await GetAsync($"{ApiUrl}/Move/GetInvoiceAdvancePaymentConnections/{acKey}");
            var result = await response.Content.ReadAsAsync<List<PaLinkMoveMove>>();

            return result;
        }

        /// <summary>
        /// A GET that removes links on the server, so it must not be treated as a repeatable read.
        /// </summary>
        public async Task<bool> RemoveInvoiceAdvancePaymentConnectionsAsync(string token, string acKey)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/Move/RemoveInvoiceAdvancePaymentConnections/{acKey}");
            // The outcome is the body read as a bool, not the status code.
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<List<PaMove>> GetAvailableMoveConnectionsAsync(string token, GetAvailableMoveConnections data)
        {
            SetToken(token);

            // The connection filter is posted as JSON, and candidate moves come back as a plain
            // List<PaMove> without paging.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetAvailableMoveConnections", data);
            var result = await response.Content.ReadAsAsync<List<PaMove>>();

            return result;
        }

        public async Task<List<PaConnectionData>> DocumentsLinkWizAsync(string token, MoveDocumentLinkWiz data)
        {
            SetToken(token);

            // The link wizard posts MoveDocumentLinkWiz and returns PaConnectionData entries.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/DocumentsLinkWiz", data);
            var result = await response.Content.ReadAsAsync<List<PaConnectionData>>();

            return result;
        }

        public async Task<List<MoveDocumentLinkHeaderItems>> DocumentsLinkHeaderWizAsync(string token, MoveDocumentLinkHeaderWiz data)
        {
            SetToken(token);

            // DocumentsLinkHeaderWizAsync and DocumentsLinkHeaderWizCreateAsync post the same
            // MoveDocumentLinkHeaderWiz. The first reads MoveDocumentLinkHeaderItems, and the
            // create call reads PaConnectionData like DocumentsLinkWizAsync.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/DocumentsLinkHeaderWiz", data);
            var result = await response.Content.ReadAsAsync<List<MoveDocumentLinkHeaderItems>>();

            return result;
        }

        public async Task<List<PaConnectionData>> DocumentsLinkHeaderWizCreateAsync(string token, MoveDocumentLinkHeaderWiz data)
        {
            SetToken(token);

            // Same body as the header wizard above, sent to the create route.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/DocumentsLinkHeaderWizCreate", data);
            var result = await response.Content.ReadAsAsync<List<PaConnectionData>>();

            return result;
        }

        public async Task<StatusResponse> CheckDocType(string token, string moveAcKey)
        {
            SetToken(token);

            // This is the only route outside the Move controller. It uses the versioned pay-orders
            // path.
            var response = await GetAsync($"{ApiUrl}/v1/pay-orders/checkdoctype/{moveAcKey}");
            var result = await response.Content.ReadAsAsync<StatusResponse>();

            return result;
        }

        public async Task<StatusResponse> GetMoveStatus(string token, string moveAcKey)
        {
            SetToken(token);

            // The status is read into StatusResponse, the type CheckDocType and ApproveAsync also
            // return.
            var response = await GetAsync($"{ApiUrl}/Move/MoveStatus/{moveAcKey}");
            var result = await response.Content.ReadAsAsync<StatusResponse>();

            return result;
        }

        public async Task<MovePostingResponseModel> MovePosting(string token, string moveAcKey)
        {
            SetToken(token);

            // MovePosting and MoveIssuedPosting differ only in route name. Both take the key in
            // the path and read MovePostingResponseModel.
            var response = await GetAsync($"{ApiUrl}/Move/MovePosting/{moveAcKey}");
            var result = await response.Content.ReadAsAsync<MovePostingResponseModel>();

            return result;
        }

        public async Task<MovePostingResponseModel> MoveIssuedPosting(string token, string moveAcKey)
        {
            SetToken(token);

            // This is the issued-side counterpart of MovePosting.
            var response = await GetAsync($"{ApiUrl}/Move/MoveIssuedPosting/{moveAcKey}");
            var result = await response.Content.ReadAsAsync<MovePostingResponseModel>();

            return result;
        }

        public async Task<bool> InvoiceErrorCorrectiveAsync(string token, string acKey)
        {
            SetToken(token);

            // The key is the only input, and the result is the body read as a bool.
            var response = await GetAsync($"{ApiUrl}/Move/InvoiceErrorCorrective/{acKey}");
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<List<InvoiceTransferStatistic>> CreatePositiveAndStornoDocCGAsync(string token, InvoiceCreateNewAndCancelData model)
        {
            SetToken(token);

            // The reply is a list of InvoiceTransferStatistic read from the body.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CreatePositiveAndStornoDocCG", model);
            var result = await response.Content.ReadAsAsync<List<InvoiceTransferStatistic>>();

            return result;
        }

        public async Task<InvoiceFiscalizationResponse> GetLpfrFiscalizationData(string token, string acKey)
        {
            SetToken(token);

            // This returns the same InvoiceFiscalizationResponse type as FiscalizeInvoice, so the
            // reply can be handled by the same code.
            var response = await GetAsync($"{ApiUrl}/Move/GetLpfrFiscalizationData/{acKey}");
            var result = await response.Content.ReadAsAsync<InvoiceFiscalizationResponse>();

            return result;
        }

        public async Task<bool> LPFRUpdateInvoice(string token, LPFRUpdateInvoiceModel data)
        {
            SetToken(token);

            // The update model is posted as JSON, and the body is read as a bool.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/LPFRUpdateInvoice", data);
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<bool> SaveNote(string token, SaveNoteModel data)
        {
            SetToken(token);

            // The note is posted as JSON. Success is the body's bool, not the status code.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/SaveNote", data);
            var result = await response.Content.ReadAsAsync<bool>();

            return result;
        }

        public async Task<List<BuyerTypeLookup>> GetBuyerTypeLookup(string token, string search)
        {
            SetToken(token);

            // The buyer lookup escapes search the same way as GetFilteredAsync, and a null becomes
            // an empty segment.
            var response = await GetAsync($"{ApiUrl}/Move/GetBuyerTypeLookup/{System.Uri.EscapeDataString(search ?? string.Empty)}");
            var result = await response.Content.ReadAsAsync<List<BuyerTypeLookup>>();

            return result;
        }

        public async Task<List<BuyerTypeLookup>> GetBuyerCostCenterTypeLookup(string token, string search)
        {
            SetToken(token);

            // Identical in form to GetBuyerTypeLookup and returns the same BuyerTypeLookup rows,
            // but hits the cost-center route.
            var response = await GetAsync($"{ApiUrl}/Move/GetBuyerCostCenterTypeLookup/{System.Uri.EscapeDataString(search ?? string.Empty)}");
            var result = await response.Content.ReadAsAsync<List<BuyerTypeLookup>>();

            return result;
        }

        public async Task<List<PrintMultipleResponse>> GetAcKeysForPrint(string token, PrintMultipleRequest data)
        {
            SetToken(token);

            // GetAcKeysForPrint and SendToDocumentation post the same PrintMultipleRequest. The
            // first reads a list of PrintMultipleResponse, and the second reads the print error
            // type.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetAcKeysForPrint", data);
            var result = await response.Content.ReadAsAsync<List<PrintMultipleResponse>>();

            return result;
        }

        public async Task<PaasPrintingErrorResponse> SendToDocumentation(string token, PrintMultipleRequest data)
        {
            SetToken(token);

            // Same request as GetAcKeysForPrint, sent to the SendToDocumentation route.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/SendToDocumentation", data);
            var result = await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();

            return result;
        }

        public async Task<DuplicateResponse> DuplicateInvoice(string token, string acKey)
        {
            SetToken(token);

            // The key is the only input, and the reply is read into DuplicateResponse.
            var response = await GetAsync($"{ApiUrl}/Move/DuplicateInvoice/{acKey}");
            var result = await response.Content.ReadAsAsync<DuplicateResponse>();

            return result;
        }

        public async Task<List<PaConnectionData>> ConnectWithOldAdvPay(string token, string acKey, string acLnkKey)
        {
            SetToken(token);

            // Two keys are placed in order, acKey and then acLnkKey. For example, "A" and "B" make
            // the URL end in "/ConnectWithOldAdvPay/A/B".
            var response = await GetAsync($"{ApiUrl}/Move/ConnectWithOldAdvPay/{acKey}/{acLnkKey}");
            var result = await response.Content.ReadAsAsync<List<PaConnectionData>>();

            return result;
        }
        public async Task<MoveChaPriceClassResponse> MoveChaPriceClass(string token, RecalculateMoveItemsPrices data)
        {
            SetToken(token);

            // The price recalculation data is posted as JSON and read into
            // MoveChaPriceClassResponse.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/MoveChaPriceClass", data);
            var result = await response.Content.ReadAsAsync<MoveChaPriceClassResponse>();
            return result;
        }

        public async Task<CEInvoiceData> GetCEInvoiceData(string token, int qid)
        {
            SetToken(token);

            // qid is interpolated as a number, so 42 gives "/GetCEInvoiceData/42". The reply type
            // is the same CEInvoiceData that SetCEInvoiceData posts back.
            var response = await GetAsync($"{ApiUrl}/Move/GetCEInvoiceData/{qid}");
            var result = await response.Content.ReadAsAsync<CEInvoiceData>();

            return result;
        }

        /// <summary>
        /// Success is judged only by the HTTP status. The response body is not read.
        /// </summary>
        public async Task<bool> SetCEInvoiceData(string token, CEInvoiceData data)
        {
            SetToken(token);

            // The same CEInvoiceData shape returned by GetCEInvoiceData is posted here.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/SetCEInvoiceData", data);

            return response.IsSuccessStatusCode;
        }

        public async Task<TestClosedVATPeriodResult> TestClosedVATPeriod(string token, DateTimeRequestModel data)
        {
            SetToken(token);

            // A DateTimeRequestModel is posted, and the check result is read into
            // TestClosedVATPeriodResult.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/TestClosedVATPeriod", data);
            var result = await response.Content.ReadAsAsync<TestClosedVATPeriodResult>();

            return result;
        }

        public async Task<PagedResultIssuedBills<FiscUnfiscalizedInvoice>> GetFiscalTipsOverview(string token, PaMoveListRequest data)
        {
            SetToken(token);

            // This uses the same page and row types as GetFiscUnfiscalizedListAsync, but the
            // PaMoveListRequest is flattened into the query string instead of posted.
            var response = await GetAsync($"{ApiUrl}/Move/GetFiscalTipsOverview{PropertyHelper.GenerateProperties(data)}");
            var result = await response.Content.ReadAsAsync<PagedResultIssuedBills<FiscUnfiscalizedInvoice>>();

            return result;
        }

        /// <summary>
        /// This GET changes data, and only the status code is reported.
        /// </summary>
        public async Task<bool> MoveChangeVATIn(string token, string acKey)
        {
            SetToken(token);

            // The key is the only input. No body is read, so the method reports nothing beyond the
            // status.
            var response = await GetAsync($"{ApiUrl}/Move/MoveChangeVATIn/{acKey}");

            return response.IsSuccessStatusCode;
        }

        public async Task<AddingMassGatherData> AddingMassGather(string token, CopyIdentsRequest data)
        {
            SetToken(token);

            // CopyIdentsRequest is posted as JSON and read into AddingMassGatherData.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/AddingMassGather", data);
            var result = await response.Content.ReadAsAsync<AddingMassGatherData>();

            return result;
        }

        public async Task<AcKeyResponseModel> CreateSummarySumItems(string token, CreateSummarySumRequest data)
        {
            SetToken(token);

            // The summary request is posted, and the created document is reported through
            // AcKeyResponseModel.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/CreateSummarySumItems", data);
            var result = await response.Content.ReadAsAsync<AcKeyResponseModel>();

            return result;
        }

        public async Task<List<PaMove>> GetByDoc1orDoc2(string token, GetBySubjectAndDoc data)
        {
            SetToken(token);

            // The subject and document filter is posted as JSON, and matching moves return as a
            // plain list.
            var response = await PostAsJsonAsync($"{ApiUrl}/Move/GetByDoc1orDoc2", data);
            var result = await response.Content.ReadAsAsync<List<PaMove>>();

            return result;
        }
    

        /// <summary>
        /// payMethod is placed into the path unescaped, and success is reported from the status
        /// code alone.
        /// </summary>
        public async Task<bool> ChangePaymentMethodOnFiscInvoice(string token, string acKey, string payMethod)
        {
            SetToken(token);

            // acKey comes first and payMethod second. For example, key "K" and method "P1" end the
            // URL in "/ChangePaymentMethodOnFiscInvoice/K/P1".
            var response = await GetAsync($"{ApiUrl}/Move/ChangePaymentMethodOnFiscInvoice/{acKey}/{payMethod}");

            return response.IsSuccessStatusCode;
        }
    }
}
