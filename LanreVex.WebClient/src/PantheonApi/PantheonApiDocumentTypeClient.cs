/*
 * Wraps the server's DocumentType routes in async methods that each take a caller-supplied token
 * and make one HTTP call. Every method calls the inherited SetToken with the token, then builds a
 * URL from the inherited ApiUrl plus a fixed route and sends a GET or a JSON POST. Most methods
 * deserialize the response body with ReadAsAsync into a contract type. Create, Update and
 * CopyStatus reduce the response to IsSuccessStatusCode, and GetAcIdentByDocType returns the raw
 * body text. Three lookup methods project the deserialized items into key/display pairs for
 * dropdowns, using the same "DocTypeView | Name" text.
 */
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed HTTP client for the DocumentType endpoints. Every method sets the bearer token first
    /// and then issues exactly one request, so a shared instance must not serve two users' calls at
    /// the same time.
    /// </summary>
    public class PantheonApiDocumentTypeClient : PantheonApiBaseClient, IPantheonApiDocumentTypeClient
    {
        /// <summary>
        /// The provider goes only to the base class. Every route below is built on the inherited
        /// ApiUrl, and this class declares no fields of its own.
        /// </summary>
        public PantheonApiDocumentTypeClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        { }

        /// <summary>
        /// Requests the bare DocumentType route, with no action segment after the controller name,
        /// and returns whatever list the server sends there.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetDocumentTypeAsync(string token)
        {
            // SetToken runs before the request is created. Moving it after GetAsync would send the
            // request without this call's token applied.
            SetToken(token);
            // The status code is not checked before ReadAsAsync, so an error response is
            // deserialized as if it were the expected list.
            return await (await GetAsync($"{ApiUrl}/DocumentType")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Same list shape as GetDocumentTypeAsync, but narrowed by a search term carried in the
        /// last path segment.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetAll(string token, string search)
        {
            SetToken(token);
            // A null search is turned into an empty string, so the URL ends in "GetAll/".
            // EscapeDataString keeps the term inside one segment: "a/b" is sent as "a%2Fb", so the
            // server sees a single value rather than an extra path level.
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetAll/{System.Uri.EscapeDataString(search ?? string.Empty)}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// This is the only list query that sends its criteria as a JSON body, so paging and filter
        /// fields travel in DocumentTypeListRequest rather than in the URL. The result is a
        /// PagedResult wrapper, not a plain list.
        /// </summary>
        public async Task<WebApi.Contracts.PagedResult<WebApi.Contracts.DocumentType>> GetListAsync(string token, WebApi.Contracts.DocumentTypeListRequest data)
        {
            SetToken(token);
            // PostAsJsonAsync serializes data into the body. Any field added to
            // DocumentTypeListRequest is sent without changes here.
            return await (await this.PostAsJsonAsync($"{ApiUrl}/DocumentType/GetList", data)).Content.ReadAsAsync<WebApi.Contracts.PagedResult<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// getClosed selects between two server-side variants of the wholesale list through the
        /// last route segment.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetWholesaleDocTypes(string token, bool getClosed)
        {
            SetToken(token);
            // bool interpolates as "True" or "False", so the route segment carries that
            // capitalized text.
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetWholesaleDocTypes/{getClosed}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Same shape as GetWholesaleDocTypes. With canFiscalize true the URL ends in
        /// "GetWholesaleFiscalizeDocTypes/True".
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetWholesaleFiscalizeDocTypes(string token, bool canFiscalize)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetWholesaleFiscalizeDocTypes/{canFiscalize}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Uses the same null-to-empty and escaping rule as GetAll. A null search produces
        /// ".../GetBillsDocTypes/" with an empty last segment.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetBillsDocTypes(string token, string search)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetBillsDocTypes/{System.Uri.EscapeDataString(search ?? string.Empty)}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Although the route and method name speak of document types, the body is deserialized as
        /// a list of CashRegisterDevice. Changing the generic type here must match what this route
        /// returns.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.CashRegisterDevice>> GetCashRegisterDocumentTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetCashRegisterDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.CashRegisterDevice>>();
        }

        /// <summary>
        /// Returns a single CashRegisterDevice. Unlike the list call above, it selects by docType
        /// through a query parameter instead of a path segment.
        /// </summary>
        public async Task<WebApi.Contracts.CashRegisterDevice> GetCashRegisterDeviceById(string token, string docType)
        {
            SetToken(token);
            // docType goes into the query string unencoded, so '&' or '#' in it would split or cut
            // off the parameter.
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetCashRegisterDeviceById?docType={docType}")).Content.ReadAsAsync<WebApi.Contracts.CashRegisterDevice>();
        }

        /// <summary>
        /// Buyer and supplier order lists are fetched through two separate routes with no
        /// parameters besides the token.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetOrderBuyersDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetOrderBuyersDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetOrderSuppliersDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetOrderSuppliersDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Fetches one DocumentType by its code through the docType query parameter. The result is
        /// a single object, not a list.
        /// </summary>
        public async Task<WebApi.Contracts.DocumentType> GetDocumentTypeById(string token, string docType)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocumentTypeById?docType={docType}")).Content.ReadAsAsync<WebApi.Contracts.DocumentType>();
        }

        /// <summary>
        /// Each flag is sent as its own path segment, so all eight combinations reach the same
        /// action with different arguments.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetReceivedBillsDocTypes(string token,
            bool zbirno, bool interno, bool dokument)
        {
            SetToken(token);
            // The three flags become "True" or "False" segments in the fixed order
            // zbirno/interno/dokument, which must match the server route.
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetReceivedBillsDocTypes/{zbirno}/{interno}/{dokument}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// docType is sent as a path segment here, while GetDocumentTypeById sends it as a query
        /// parameter.
        /// </summary>
        public async Task<bool> HasFiscalizedInvoices(string token, string docType)
        {
            SetToken(token);
            // The body is read as a bare JSON boolean, so a non-boolean error body fails to
            // deserialize.
            return await (await GetAsync($"{ApiUrl}/DocumentType/HasFiscalizedInvoices/{docType}")).Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// The caller learns only whether the server accepted the create. No created entity or
        /// identifier is read back.
        /// </summary>
        public async Task<bool> Create(string token, WebApi.Contracts.DocumentTypeCreate docType)
        {
            SetToken(token);
            // Only the status code is checked, so any non-success status becomes false and the
            // response body is ignored.
            return (await this.PostAsJsonAsync($"{ApiUrl}/DocumentType/Create", docType)).IsSuccessStatusCode;
        }

        public async Task<bool> Update(string token, WebApi.Contracts.DocumentTypeCreate docType)
        {
            SetToken(token);
            // Update posts the same DocumentTypeCreate contract as Create. The result is true only
            // on a success status code.
            return (await this.PostAsJsonAsync($"{ApiUrl}/DocumentType/Update", docType)).IsSuccessStatusCode;
        }

        /// <summary>
        /// The wholesale price change list uses its own route, separate from GetPriceChangeDocTypes
        /// below.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetWholesalePriceChangeTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetWholesalePriceChangeTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The method name and route differ: this calls "GetPriceChangeTypes". Search the server
        /// for the route text, not the method name.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetPriceChangeDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetPriceChangeTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The route is "GetInventoryTypes", shorter than the method name. Fixed-asset inventory
        /// types come from GetInventoryFixedAssetsDocTypes instead.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetInventoryDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetInventoryTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The answer is the boolean in the response body. With docType "A", fiscalWorkplace "W1"
        /// and device "D2" the request ends "?docType=A&amp;fiscalWorkplace=W1&amp;device=D2", and
        /// the parameter names must match the server's.
        /// </summary>
        public async Task<bool> CheckFiscalWorkplaceDuplicate(string token,string docType, string fiscalWorkplace, string device)
        {
            SetToken(token);
            // All three values are joined into the query string unencoded. A fiscalWorkplace or
            // device containing '&' would shift the parameters.
            return await (await GetAsync($"{ApiUrl}/DocumentType/CheckFiscalWorkplaceDuplicate?docType={docType}" +
                                                                                            $"&fiscalWorkplace={fiscalWorkplace}" +
                                                                                            $"&device={device}")).Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// Parameterless list used when starting a new order document. It has a route of its own,
        /// apart from the buyer and supplier order lists.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetDocTypesForOrderNewDocument(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypesForOrderNewDocument")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// This is the first of four fiscal-printer lookups that share the route shape
        /// {docType}/{machineName}. Swapping the two arguments would send the machine name as the
        /// document type.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.PaPaymentMethod>> GetDocTypeFiscalPrinterValidPaymentMethods(string token, string docType, string machineName)
        {
            SetToken(token);
            // machineName is a path segment, so a machine name containing '/' or '.' may not reach
            // the intended route.
            return await(await GetAsync($"{ApiUrl}/DocumentType/GetDocTypeFiscalPrinterValidPaymentMethods/{docType}/{machineName}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.PaPaymentMethod>>();
        }

        /// <summary>
        /// Same docType and machineName addressing as the payment method lookup, but it
        /// deserializes a list of PaTax.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.PaTax>> GetDocTypeFiscalPrinterValidTax(string token, string docType, string machineName)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypeFiscalPrinterValidTax/{docType}/{machineName}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.PaTax>>();
        }

        /// <summary>
        /// Same addressing again, returning the list of PaMeasurementUnit.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.PaMeasurementUnit>> GetDocTypeFiscalPrinterValidMeasurementUnits(string token, string docType, string machineName)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypeFiscalPrinterValidMeasurementUnits/{docType}/{machineName}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.PaMeasurementUnit>>();
        }

        /// <summary>
        /// Of the four fiscal-printer lookups, this is the only one that returns a single object,
        /// PaFiscDevice, rather than a list.
        /// </summary>
        public async Task<WebApi.Contracts.PaFiscDevice> GetDocTypeDefaultFiscalDevice(string token, string docType, string machineName)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypeDefaultFiscalDevice/{docType}/{machineName}")).Content.ReadAsAsync<WebApi.Contracts.PaFiscDevice>();
        }

        /// <summary>
        /// Stock, warehouse transfer and work order lists each have a dedicated parameterless
        /// route.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetStockDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetStockDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetWarehouseTransferDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetWarehouseTransferDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetWorkOrdersDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetWorkOrdersDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The route words are reordered relative to the method name:
        /// "GetDocTypesForCashReceiptOrExpenditure".
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetCashReceiptOrExpenditureDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypesForCashReceiptOrExpenditure")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The route spells out "DocumentTypes" ("GetCreateCommissionApplicationDocumentTypes")
        /// where the method name says DocTypes.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetCreateCommissionApplicationDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetCreateCommissionApplicationDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// As with the method above, the route uses "DocumentTypes" in full.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetCommissionApplicationFromDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetCommissionApplicationFromDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Receiving and issuing advance payment lists are separate routes with matching names.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetReceivingAdvancePaymentDocumentTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetReceivingAdvancePaymentDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetIssuingAdvancePaymentDocumentTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetIssuingAdvancePaymentDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetIssuedInvoicesBillingDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetIssuedInvoicesBillingDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetTradeRecordsDocumentTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetTradeRecordsDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetWorkflowDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetWorkflowDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// docType is the only input and travels as a path segment.
        /// </summary>
        public async Task<bool> CheckFiscConnection(string token, string docType)
        {
            SetToken(token);
            // The result comes from the response body, not the status code, so a failed call fails
            // in deserialization rather than returning false.
            return await (await GetAsync($"{ApiUrl}/DocumentType/CheckFiscConnection/{docType}")).Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// Parameterless list. The route text matches the method name.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetKEPDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetKEPDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetDocTypeNegProcurement(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypeNegProcurement")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Parameterless list of balance document types.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetBalanceDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetBalanceDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Same bare-boolean reading as HasFiscalizedInvoices, but against the DocTypeHasFiscalDocs
        /// route. The two are separate server actions.
        /// </summary>
        public async Task<bool> DocTypeHasFiscalDocs(string token, string docType)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/DocTypeHasFiscalDocs/{docType}")).Content.ReadAsAsync<bool>();
        }

        /// <summary>
        /// The route has no "Get" prefix, and the body is read directly as LookupItemResponse
        /// items. Unlike POSDocumentTypeDropdownValues, no client-side projection is applied.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.LookupItemResponse>> GetTravelOrdersAuthDocumentTypes(string token, string searchTerm)
        {
            SetToken(token);
            // An empty searchTerm produces a trailing slash in the route.
            return await (await GetAsync($"{ApiUrl}/DocumentType/TravelOrdersAuthDocumentTypes/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.LookupItemResponse>>();
        }

        /// <summary>
        /// Returns DocTypeSecurityModel entries instead of DocumentType, so the caller receives the
        /// security-oriented shape from this route.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocTypeSecurityModel>> GetAuthDocumentTypes(string token)
        {
            SetToken(token);
            // The trailing slash is part of the requested URL.
            return await (await GetAsync($"{ApiUrl}/DocumentType/AuthDocumentTypes/")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocTypeSecurityModel>>();
        }

        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetTravelOrdersDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetTravelOrdersDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The name is singular, but the body is deserialized as a list of DocumentType.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetTipFiscalizationDocType(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetTipFiscalizationDocType")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// Only searchTerm is passed through EscapeDataString. setOf and type are inserted as they
        /// are, giving "lookup-items/{setOf}/{type}/{escaped term}", and a null searchTerm becomes
        /// an empty last segment.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<WebApi.Contracts.Common.Select2Response>> DocumentTypeDropDownValues(string token, string setOf, string type, string searchTerm)
        {
            SetToken(token);
            // Each lookup item becomes a key/value pair for a dropdown: Key is DocType and Value
            // joins DocTypeView and Name with " | ". For example, view "3000" and name "Invoice"
            // display as "3000 | Invoice". The Select is deferred, so the mapping runs only when
            // the caller enumerates the result.
            return (await (await GetAsync($"{ApiUrl}/DocumentType/lookup-items/{setOf}/{type}/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<System.Collections.Generic.IEnumerable<WebApi.Contracts.DocumentTypeLookupItems>>()
                                                                                                                                    ).Select(x => new WebApi.Contracts.Common.Select2Response()
                                                                                                                                    {
                                                                                                                                        Key = x.DocType,
                                                                                                                                        Value = x.DocTypeView + " | " + x.Name
                                                                                                                                    });
        }

        /// <summary>
        /// A null searchTerm is treated the same as the empty default. The projection into
        /// Select2Response matches DocumentTypeDropDownValues exactly.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<WebApi.Contracts.Common.Select2Response>> GetDocumentTypeLookupItems(string token, string searchTerm = "")
        {
            SetToken(token);
            // With the default empty searchTerm the request goes to "lookup-items/" with nothing
            // after the slash. That differs from the three-segment route used by
            // DocumentTypeDropDownValues.
            return (await (await GetAsync($"{ApiUrl}/DocumentType/lookup-items/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<System.Collections.Generic.IEnumerable<WebApi.Contracts.DocumentTypeLookupItems>>()
                                                                                                                                     ).Select(x => new WebApi.Contracts.Common.Select2Response()
                                                                                                                                     {
                                                                                                                                         Key = x.DocType,
                                                                                                                                         Value = x.DocTypeView + " | " + x.Name
                                                                                                                                     });
        }

        /// <summary>
        /// Key still comes from DocType. Callers reading the display text must use Designation on
        /// the returned items.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<WebApi.Contracts.LookupItemResponse>> POSDocumentTypeDropdownValues(string token, string searchTerm)
        {
            SetToken(token);
            // This uses the same display format as the other lookups, but it maps to
            // LookupItemResponse and puts the combined text in Designation, not Value.
            return (await (await GetAsync($"{ApiUrl}/DocumentType/POS-lookup-items/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}")).Content.ReadAsAsync<System.Collections.Generic.IEnumerable<WebApi.Contracts.DocumentTypeLookupItems>>()
                                                                                                                                                   ).Select(x => new WebApi.Contracts.LookupItemResponse()
                                                                                                                                                   {
                                                                                                                                                       Key = x.DocType,
                                                                                                                                                       Designation = x.DocTypeView + " | " + x.Name
                                                                                                                                                   });
        }

        /// <summary>
        /// Parameterless list. The route text matches the method name.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetDocTypeProd(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetDocTypeProd")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The route is "GetInventoryFixedAssetsTypes", which differs from the method name in the
        /// same way as GetInventoryDocTypes.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetInventoryFixedAssetsDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetInventoryFixedAssetsTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }

        /// <summary>
        /// The record to delete is identified by the GetByIdRequest posted as JSON. The outcome
        /// comes back as a DeleteResponse object instead of a bool.
        /// </summary>
        public async Task<WebApi.Contracts.DeleteResponse> Remove(string token, WebApi.Contracts.GetByIdRequest model)
        {
            SetToken(token);
            // Unlike Create and Update, the body is deserialized whatever the status code. On an
            // error response this depends on what the server returns.
            return await (await this.PostAsJsonAsync($"{ApiUrl}/DocumentType/Remove", model)).Content.ReadAsAsync<WebApi.Contracts.DeleteResponse>();
        }

        /// <summary>
        /// Source, target and overlap flag go into three path segments in that order. With "A", "B"
        /// and true the URL ends "CopyStatus/A/B/True", and swapping the first two arguments
        /// reverses the copy direction.
        /// </summary>
        public async Task<bool> CopyStatus(string token, string docTypeFrom, string docTypeTo, bool overlap)
        {
            SetToken(token);
            // This is a GET that changes data on the server. Only the status code is checked, so
            // any non-success status becomes false and no error detail is read.
            return (await GetAsync($"{ApiUrl}/DocumentType/CopyStatus/{docTypeFrom}/{docTypeTo}/{overlap}")).IsSuccessStatusCode;
        }

        /// <summary>
        /// Parameterless list of pay order document types.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetPayOrderDocumentTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetPayOrderDocumentTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();

        }

        /// <summary>
        /// Returns SetDocTypeLookup items, a different contract from the DocumentType lists in the
        /// rest of the class.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.SetDocTypeLookup>> FindCommodityPackages(string token, string search)
        {
            SetToken(token);
            // The search term is sent through GenerateProperties on an anonymous object, not
            // placed in the path like the other searches. The exact query string depends on that
            // helper.
            return await (await GetAsync($"{ApiUrl}/DocumentType/FindCommodityPackages" + new { search }.GenerateProperties())).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.SetDocTypeLookup>>();
        }

        /// <summary>
        /// Returns the body text exactly as received. An empty body yields an empty string.
        /// </summary>
        public async Task<string> GetAcIdentByDocType(string token, string docType)
        {
            SetToken(token);
            // The body is returned as a raw string with no JSON parsing. If the service serializes
            // a string as JSON, the surrounding quotes stay in the result.
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetAcIdentByDocType/{docType}")).Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Same token-then-GET-then-deserialize pattern as the other parameterless lists.
        /// </summary>
        public async Task<System.Collections.Generic.List<WebApi.Contracts.DocumentType>> GetPerformedTasksDocTypes(string token)
        {
            SetToken(token);
            return await (await GetAsync($"{ApiUrl}/DocumentType/GetPerformedTasksDocTypes")).Content.ReadAsAsync<System.Collections.Generic.List<WebApi.Contracts.DocumentType>>();
        }
    }
}
