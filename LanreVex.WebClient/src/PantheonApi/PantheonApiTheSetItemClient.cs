/*
 * Wraps the set item endpoints of a remote web API as async methods, each sending one HTTP
 * request. Every method first hands the caller's token to SetToken from the base client, then
 * builds a URL from ApiUrl plus a fixed route under SetItem, SetItemCodes or SetItemCpa, sends the
 * request and turns the response into a contract type. Inputs travel as a JSON body, as URL text
 * built by PropertyHelper, or as a path segment. Some methods return null on a non-success status,
 * some return only the status as a bool, and the rest read the body whatever the status.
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
    /// <summary>
    /// Adds no fields of its own; ApiUrl, SetToken and the HTTP send methods come from
    /// PantheonApiBaseClient.
    /// </summary>
    public class PantheonApiTheSetItemClient : PantheonApiBaseClient, IPantheonApiTheSetItemClient
    {
        /// <summary>
        /// The URL provider is passed straight to the base constructor; nothing in this class reads
        /// it directly.
        /// </summary>
        public PantheonApiTheSetItemClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Posts the list request as JSON and reads the body as a paged result without checking the
        /// status code, so an error response is handed to ReadAsAsync as well.
        /// </summary>
        public async Task<PagedResult<PaSetItem>> GetAsync(string token, PaSetItemListRequest data)
        {
            // SetToken runs before the URL is built or the request sent, in this and every other
            // method, so the token passed in is set before the request goes out.
            SetToken(token);
           
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Get", data)).Content.ReadAsAsync<PagedResult<PaSetItem>>();
        }
        
        public async Task<List<PaSetItem>> GetFilteredAsync(string token, IdentSearch data)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/GetFiltered", data)).Content.ReadAsAsync<List<PaSetItem>>();
        }

        public async Task<PaSetItem> GetByIdAsync(string token, string id)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/GetById", new GetByIdRequest { Id = id });
            // Any non-2xx status, whether 404 for an unknown id or 500 for a server error, yields
            // null, so callers cannot tell the two apart and get null for both.
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            return await response.Content.ReadAsAsync<PaSetItem>();
        }

        /// <summary>
        /// Same request, status check and null result as GetByIdAsync, sent to the GetDetails
        /// route.
        /// </summary>
        public async Task<PaSetItem> GetDetails(string token, string id)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/GetDetails", new GetByIdRequest { Id = id });
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            return await response.Content.ReadAsAsync<PaSetItem>();
        }

        /// <summary>
        /// Same shape as GetByIdAsync again, sent to the GetInventoryDetails route.
        /// </summary>
        public async Task<PaSetItem> GetInventoryDetails(string token, string id)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/GetInventoryDetails", new GetByIdRequest { Id = id });
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            return await response.Content.ReadAsAsync<PaSetItem>();
        }

        public async Task<PaSetItem> GetByPluCodeAsync(string token, int pluCode)
        {
            SetToken(token);

            // Calls the single-argument GetAsync overload, not the list method above, since the
            // argument count differs; the code goes in the path, so pluCode 1234 requests
            // {ApiUrl}/SetItem/GetByPluCode/1234.
            return await (await GetAsync($"{ApiUrl}/SetItem/GetByPluCode/{pluCode}")).Content.ReadAsAsync<PaSetItem>();
        }

        public async Task<PaSetItem> UpdateAsync(string token, PaSetItem paSetItem)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Update", paSetItem)).Content.ReadAsAsync<PaSetItem>();
        }

        public async Task<PaSetItem> CreateAsync(string token, PaSetItem paSetItem)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Create", paSetItem)).Content.ReadAsAsync<PaSetItem>();
        }

        /// <summary>
        /// SortImportedProducts, InsertProducts and ImportProducts share the ProductImportData
        /// input and ProductsImportSortedData result and differ only in route.
        /// </summary>
        public async Task<ProductsImportSortedData> SortImportedProducts(string token, ProductImportData products)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/SortImportedProducts", products)).Content.ReadAsAsync<ProductsImportSortedData>();
        }

        public async Task<ProductsImportSortedData> InsertProducts(string token, ProductImportData subjects)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/InsertProducts", subjects)).Content.ReadAsAsync<ProductsImportSortedData>();
        }

        public async Task<ProductsImportSortedData> ImportProducts(string token, ProductImportData subjects)
        {
            SetToken(token);

            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/ImportProducts", subjects)).Content.ReadAsAsync<ProductsImportSortedData>();
        }

        /// <summary>
        /// Stock, StockCard and StockSerialNumbers all take a StockRequest and read back a paged
        /// result whose row type depends on the route.
        /// </summary>
        public async Task<PagedResult<PaMovePrtActStockPrt>> Stock(string token, StockRequest data)
        {
            SetToken(token);
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Stock", data)).Content.ReadAsAsync<PagedResult<PaMovePrtActStockPrt>>();
        }

        public async Task<PagedResult<PaMoveStorJournalPrt>> StockCard(string token, StockRequest data)
        {
            SetToken(token);
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/StockCard", data)).Content.ReadAsAsync<PagedResult<PaMoveStorJournalPrt>>();
        }

        public async Task<PagedResult<PaStockSerialNumbers>> StockSerialNumbers(string token, StockRequest data)
        {
            SetToken(token);
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/StockSerialNumbers", data)).Content.ReadAsAsync<PagedResult<PaStockSerialNumbers>>();
        }

        /// <summary>
        /// The print calls read a PaasPrintingErrorResponse from the body rather than reporting
        /// success as a bool.
        /// </summary>
        public async Task<PaasPrintingErrorResponse> StockCardPrint(string token, StockCardPrintModel data)
        {
            SetToken(token);
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/StockCardPrint", data)).Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<PaasPrintingErrorResponse> StockPrint(string token, StockPrintModel data)
        {
            SetToken(token);
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/StockPrint", data)).Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<PaasPrintingErrorResponse> SerialNumbersPrint(string token, StockPrintModel data)
        {
            SetToken(token);
            return await (await this.PostAsJsonAsync($"{ApiUrl}/SetItem/SerialNumbersPrint", data)).Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<decimal?> GetItemPrice(string token, GetItemPriceRequest data)
        {
            SetToken(token);

            // Sent as GET, with data turned into URL text by PropertyHelper.GenerateProperties and
            // appended straight after the route with no separator added here. The body is read as
            // a plain decimal, so although the return type is decimal?, this method itself never
            // yields null.
            decimal price = await (await GetAsync($"{ApiUrl}/SetItem/GetItemPrice{PropertyHelper.GenerateProperties(data)}")).Content.ReadAsAsync<decimal>();

            return price;
        }

        public async Task<List<PaSetItem>> GetFilteredInventoryItemsAsync(string token, IdentSearch data)
        {
            SetToken(token);

            // Same GET and PropertyHelper URL style as GetItemPrice, reading the body as a list of
            // items.
            return await (await GetAsync($"{ApiUrl}/SetItem/GetFilteredInventoryItems{PropertyHelper.GenerateProperties(data)}")).Content.ReadAsAsync<List<PaSetItem>>();
        }

        public async Task<List<PaSetItem>> GetFilteredIncludeSerialAsync(string token, IdentSearch data)
        {
            SetToken(token);

            // Differs from GetFilteredInventoryItemsAsync only in route; the IdentSearch goes in
            // the URL, not in a body as GetFilteredAsync sends it.
            return await (await GetAsync($"{ApiUrl}/SetItem/GetFilteredIncludeSerial{PropertyHelper.GenerateProperties(data)}")).Content.ReadAsAsync<List<PaSetItem>>();
        }


        /// <summary>
        /// The id arrives already wrapped in GetByIdRequest, unlike HasStock or GetCodes, which
        /// wrap a string id themselves.
        /// </summary>
        public async Task<DeleteResponse> Remove(string token, GetByIdRequest model)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Remove", model);

            return await response.Content.ReadAsAsync<DeleteResponse>();
        }

        public async Task<string> GetNextId(string token, string acKey)
        {
            SetToken(token);
            // The key is wrapped in AcKeyRequestModel so it is posted as a JSON object, not a bare
            // string.
            var ent = new AcKeyRequestModel { AcKey = acKey };
            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Next", ent);
            // The body is returned verbatim by ReadAsStringAsync, with no JSON deserialization and
            // no status check, so any quotes around a JSON string stay in the result.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<string> GetPrevId(string token, string acKey)
        {
            SetToken(token);
            var ent = new AcKeyRequestModel { AcKey = acKey };
            // Mirror of GetNextId against the Prev route, returning the body text the same way.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/Prev", ent);
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<PagedResult<ProductSerialNoFree>> GetSerials(string token, SetItemIdentRequest product)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/SerialNo", product);

            return await response.Content.ReadAsAsync<PagedResult<ProductSerialNoFree>>();
        }

        public async Task<List<StockRecalcResponse>> StockRecalc(string token, StockRecalcRequest data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/StockRecalc", data);

            return await response.Content.ReadAsAsync<List<StockRecalcResponse>>();
        }

        public async Task<bool> SaveSerialNumberData(string token, SetItemSerialNumbersData data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/SaveSerialNumberData", data);

            // Success is judged from the status code alone and the body is never read: any 2xx
            // gives true, anything else false.
            return response.IsSuccessStatusCode;
        }

        public async Task<bool> HasStock(string token, string id)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/HasStock", new GetByIdRequest { Id = id });

            // The body is read as a non-nullable bool, with no status check first.
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<bool> SerialNoStatusRecalc(string token, string id)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/SerialNoStatusRecalc", new GetByIdRequest { Id = id });

            // Like SaveSerialNumberData, only the status code is returned; the body is ignored.
            return response.IsSuccessStatusCode;
        }

        public async Task<List<SetItemCode>> GetCodes(string token, string id)
        {
            SetToken(token);

            // Uses the SetItemCodes root rather than SetItem; SaveCode and DeleteCode below use
            // the same root.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItemCodes/GetCodes", new GetByIdRequest { Id = id });

            return await response.Content.ReadAsAsync<List<SetItemCode>>();
        }
        public async Task<StatusResponse> SaveCode(string token, SetItemCode model)
        {
            SetToken(token);

            // Posts to the bare SetItemCodes route with no action segment after it.
            return await (await PostAsJsonAsync($"{ApiUrl}/SetItemCodes", model)).Content.ReadAsAsync<StatusResponse>();
        }
        public async Task<StatusResponse> DeleteCode(string token, int anQid)
        {
            SetToken(token);

            // Sends an HTTP DELETE with the id as the last path segment, so anQid 42 targets
            // {ApiUrl}/SetItemCodes/42; string.Format builds the same text interpolation would.
            return await (await DeleteAsync(string.Format("{0}/SetItemCodes/{1}", ApiUrl, anQid))).Content.ReadAsAsync<StatusResponse>();


        }

        public async Task<List<SetItemSnt>> GetSetItemSntList(string token)
        {
            SetToken(token);
            // Takes no input beyond the token; the whole list comes from one GET.
            return await (await GetAsync($"{ApiUrl}/SetItem/GetSetItemSntList")).Content.ReadAsAsync<List<SetItemSnt>>();
        }

        public async Task<List<PaSetItemPriceForWrh>> GetSetItemPriceForWrh(string token, string id)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/GetSetItemPriceForWrh", new GetByIdRequest { Id = id });
            if (!response.IsSuccessStatusCode)
            {
                // Null here means the request failed; a successful response with an empty JSON
                // array still yields an empty list.
                return null;
            }
            return await response.Content.ReadAsAsync<List<PaSetItemPriceForWrh>>();
        }

        public async Task<ItemCreateResponse> SaveSetItemPriceForWrh(string token, PaSetItemPriceForWrh model)
        {
            SetToken(token);

            return await (await PostAsJsonAsync($"{ApiUrl}/SetItem/SaveSetItemPriceForWrh", model)).Content.ReadAsAsync<ItemCreateResponse>();
        }

        
        public async Task<DeleteResponse> DeleteSeparSaleCalc(string token, int anQid)
        {
            SetToken(token);

            // Deletion is requested with a GET carrying anQid in the path, not with DeleteAsync as
            // DeleteCode and DeleteCpa use.
            return await (await GetAsync($"{ApiUrl}/SetItem/DeleteSeparSaleCalc/{anQid}")).Content.ReadAsAsync<DeleteResponse>();
        }


        public async Task<SetItemPriceEx> SetItemGetPriceEx(string token, SetItemPriceEx model)
        {
            SetToken(token);

            // The same SetItemPriceEx model is both sent and returned; GetContrPriceEx below
            // repeats the pattern on its own route, and both give null on a non-success status.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/SetItemGetPriceEx", model);
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            return await response.Content.ReadAsAsync<SetItemPriceEx>();
        }

        public async Task<SetItemPriceEx> GetContrPriceEx(string token, SetItemPriceEx model)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/GetContrPriceEx", model);
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            return await response.Content.ReadAsAsync<SetItemPriceEx>();
        }

        public async Task<bool> UpdatePartListData(string token, PaSetItem data)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync($"{ApiUrl}/SetItem/UpdatePartListData", data);

            // Returns only whether the status was 2xx, as SaveSerialNumberData does.
            return response.IsSuccessStatusCode;
        }

        public async Task<List<SetIdentLookup>> GetSetItemsByItemTypes(string token, List<string> setItemTypes)
        {
            SetToken(token);
            // The list of type names is serialized as a JSON array body.
            return await (await PostAsJsonAsync($"{ApiUrl}/SetItem/GetSetItemsByItemTypes", setItemTypes)).Content.ReadAsAsync<List<SetIdentLookup>>();
        }

        public async Task<List<ClasifKPD>> GetClasifKPDList(string token, string filter = null)
        {
            SetToken(token);

            // filter is placed in the path as it stands, with no escaping; with the default null,
            // interpolation inserts an empty string and the URL ends in get-clasif-kpd/.
            return await (await GetAsync($"{ApiUrl}/SetItemCpa/get-clasif-kpd/{filter}")).Content.ReadAsAsync<List<ClasifKPD>>();
        }

        public async Task<List<PaSetItemCpa>> GetSetItemCpaList(string token, int itemId)
        {
            SetToken(token);

            // The item id is a path segment, so itemId 7 requests
            // {ApiUrl}/SetItemCpa/get-set-item-cpa/7.
            return await (await GetAsync($"{ApiUrl}/SetItemCpa/get-set-item-cpa/{itemId}")).Content.ReadAsAsync<List<PaSetItemCpa>>();
        }

        public async Task<StatusResponse> SaveCpa(string token, PaSetItemCpa model)
        {
            SetToken(token);

            // Posts to the bare SetItemCpa route, as SaveCode does for SetItemCodes.
            return await (await PostAsJsonAsync($"{ApiUrl}/SetItemCpa", model)).Content.ReadAsAsync<StatusResponse>();
        }

        public async Task<StatusResponse> DeleteCpa(string token, int anQid)
        {
            SetToken(token);

            // Same DELETE pattern as DeleteCode, sent to the SetItemCpa root.
            return await (await DeleteAsync(string.Format("{0}/SetItemCpa/{1}", ApiUrl, anQid))).Content.ReadAsAsync<StatusResponse>();
        }
    }
}
