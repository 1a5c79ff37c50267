/*
 * Wraps the work-order endpoints of a remote web API as typed async methods for the web client.
 * Each method first calls SetToken with the caller's token. It then builds a URL from the
 * inherited ApiUrl plus a WorkOrder route and issues one HTTP request. Finally it reads the
 * response body, which is deserialized into the return type, or kept as raw text in
 * GetWorkOrderNote. Lookups use GET with their values in the URL path, and most data-changing
 * calls POST a JSON body through the System.Net.Http.Formatting extensions. No status code is
 * checked before the body is read.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkOrderClient : PantheonApiBaseClient, IPantheonApiWorkOrderClient
    {
        /// <summary>
        /// The provider is handed to the base class; ApiUrl, the root of every route below, is
        /// inherited from it.
        /// </summary>
        public PantheonApiWorkOrderClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<WorkOrderCardItem>> GetWorkOrdersAsync(string token, WorkOrderListRequest data)
        {
            // The token is applied to this client before the request is issued; every method here
            // repeats this first step.
            SetToken(token);
            // The whole WorkOrderListRequest is serialized as the JSON POST body, so its filter
            // and paging values need no URL encoding.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/GetWorkOrders", data);
            return await response.Content.ReadAsAsync<PagedResult<WorkOrderCardItem>>();
        }

        public async Task<PaWoEx> GetByIdAsync(string token, string acKey)
        {
            SetToken(token);
            // acKey is interpolated into the path without escaping, so a value containing '/' or
            // '?' would change the route instead of staying one segment.
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetWorkOrderByAcKey/{acKey}");
            return await response.Content.ReadAsAsync<PaWoEx>();
        }

        public async Task<ToolsResponse> GetServiceTools(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetServiceToolsByAcKey/{acKey}");
            return await response.Content.ReadAsAsync<ToolsResponse>();
        }

        public async Task<bool> UpdateToolQuantity(string token, int anSubNo, int anResursQId, int quantity, bool isSml)
        {
            SetToken(token);
            // The bool isSml is formatted by interpolation as "True" or "False", e.g.
            // .../UpdateToolQuantity/5/12/False.
            var ransendUri = $"{ApiUrl}/WorkOrder/UpdateToolQuantity/{anSubNo}/{anResursQId}/{isSml}";
            // The quantity alone is the body, serialized as a bare JSON number such as 3.
            var response = await this.PostAsJsonAsync(ransendUri, quantity);
            // The result is parsed from the body, so the server must answer with a JSON true or
            // false.
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<WorkOrderReceiveDataResponse> CreateReceiveAsync(string token, PaWoEx data)
        {
            SetToken(token);
            // The full PaWoEx object is posted, and the answer comes back as a different type,
            // WorkOrderReceiveDataResponse.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/CreateReceive", data);
            return await response.Content.ReadAsAsync<WorkOrderReceiveDataResponse>();
        }

        public async Task<WOGetReceiverIssuerResponse> GetReceiverIssuerAsync(string token, string docType, string type, string ident)
        {
            SetToken(token);
            // The three values fill fixed path positions docType/type/ident, so passing them in a
            // different order sends them to the wrong segments.
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetReceiverIssuer/{docType}/{type}/{ident}");
            return await response.Content.ReadAsAsync<WOGetReceiverIssuerResponse>();
        }

        public async Task<List<WoExToolsLookup>> GetWoExToolsLookup(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetWoExToolsLookup");
            return await response.Content.ReadAsAsync<List<WoExToolsLookup>>();
        }


        public async Task<WoExToolInsertRequest> InsertWoExTool(string token, WoExToolInsertRequest request)
        {
            SetToken(token);
            var ransendUri = $"{ApiUrl}/WorkOrder/InsertWoExTool";
            var response = await this.PostAsJsonAsync(ransendUri, request);
            // The response body is read back as WoExToolInsertRequest, the same type that was
            // sent.
            return await response.Content.ReadAsAsync<WoExToolInsertRequest>();
        }

        public async Task<List<WOCloseCheckingsResponse>> GetWOCloseCheckings(string token, string key, string prodType)
        {
            SetToken(token);
            var ransendUri = $"{ApiUrl}/WorkOrder/GetWOCloseCheckings/{key}/{prodType}";
            var response = await GetAsync(ransendUri);
            return await response.Content.ReadAsAsync<List<WOCloseCheckingsResponse>>();
        }

        public async Task<bool> WOClose(string token, string key)
        {
            SetToken(token);
            // key is posted as a JSON string, so the body is the quoted value, e.g. "WO1"
            // including its quotes.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/WOClose", key);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<bool> AddDocumentConnections(string token, int documentQId, string acKey)
        {
            SetToken(token);
            // acKey goes in the path and documentQId travels as a bare JSON number body.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/AddDocumentConnections/{acKey}", documentQId);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<WoExDocumentParams> GetDocuentParamsByIdAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetDocumentParamsById/{acKey}");
            return await response.Content.ReadAsAsync<WoExDocumentParams>();
        }

        public async Task<bool> RemoveDocumentConnections(string token, int documentQId)
        {
            SetToken(token);
            // This removal is issued as a GET with the id in the path, not as a POST or DELETE.
            var response = await GetAsync($"{ApiUrl}/WorkOrder/RemoveDocumentConnections/{documentQId}");
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<NeighbourAcKeys> GetNeighbourAcKeys(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetNeighbourAcKeys/{acKey}");
            return await response.Content.ReadAsAsync<NeighbourAcKeys>();
        }

        public async Task<bool> OpenWO(string token, string key)
        {
            SetToken(token);
            // As in WOClose, the key is sent as a JSON string body rather than in the path.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/OpenWO", key);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<bool> ChangeWOStatus(string token, string key, string status)
        {
            SetToken(token);
            // The key selects the work order through the path, and the new status is the JSON
            // string body.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/ChangeWOStatus/{key}", status);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<IEnumerable<WorkOrderWarehouseStockItem>> GetWarehouseStockItemsAsync(string token, string ident, string searchTerm = "")
        {
            SetToken(token);
            // Only searchTerm is escaped: null becomes empty, and "a b/c" becomes "a%20b%2Fc", so
            // it stays one segment. An empty term leaves the URL ending in a slash. ident is
            // inserted as is.
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetWarehouseStockItems/{ident}/{System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            return await response.Content.ReadAsAsync<IEnumerable<WorkOrderWarehouseStockItem>>();
        }

        public async Task<PaasPrintingErrorResponse> Print(string token, WorkOrderPrintRequest request)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/Print", request);
            return await response.Content.ReadAsAsync<PaasPrintingErrorResponse>();
        }

        public async Task<DefaultWarehouseResponse> GetDefaultWarehouseAsync(string token, string docType)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetDefaultWarehouse/{docType}");
            return await response.Content.ReadAsAsync<DefaultWarehouseResponse>();
        }

        public async Task<bool> UpdateWorkOrderNote(string token, string key, string note)
        {
            SetToken(token);
            // The note travels in the JSON body, so its text needs no URL escaping, unlike the key
            // in the path.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrder/UpdateWorkOrderNote/{key}", note);
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<List<HoldUpResponse>> GetHoldUpsAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetSetHoldUps");
            return await response.Content.ReadAsAsync<List<HoldUpResponse>>();
        }

        public async Task<List<ScrapsResponse>> GetScrapsAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetSetScraps");
            return await response.Content.ReadAsAsync<List<ScrapsResponse>>();
        }

        public async Task<string> GetWorkOrderNote(string token, string key)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetWorkOrderNote/{key}");
            // ReadAsStringAsync returns the body unparsed, so if the server answers with a JSON
            // string its enclosing quotes remain in the result.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<bool> AddOnDailyPlan(string token, string WoKey, string DPKey, int? WoExItemResQid, bool addOnLastInWork)
        {
            SetToken(token);
            // A null WoExItemResQid interpolates as empty, giving an empty segment such as
            // .../DP1//True; both booleans appear as "True" or "False".
            var url = $"{ApiUrl}/WorkOrder/AddOnDailyPlan/{WoKey}/{DPKey}/{WoExItemResQid}/{addOnLastInWork}";
            var response = await this.PostAsJsonAsync(url, 0);//bodyo ska inte behövas
            return await response.Content.ReadAsAsync<bool>();
        }

        public async Task<ReportPermissionsResponse> GetReportPermissionsAsync(string token, string reportKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrder/GetReportPermissions/{reportKey}");
            // reportKey is placed in the path unescaped, and the permissions are read from the
            // body.
            return await response.Content.ReadAsAsync<ReportPermissionsResponse>();
        }
    }
}
