/*
 * Wraps the Pantheon inventory-fixed-assets API for the back office. Each method sets the current
 * user's Pantheon Web API token on the inherited client, sends one request to a route under
 * /v1/inventory-fixed-assets, and reads the response body as its return type. Object payloads are
 * sent as JSON bodies through PostAsJsonAsync. The qid-based actions instead send a body-less POST
 * or a GET with parameters appended to the route. The token is held on the instance, so every
 * method sets it again before its own request rather than relying on an earlier call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    /// <summary>
    /// Unlike the vacation service, this class is itself the HTTP client. The base class supplies
    /// SetToken and ApiUrl, and this.PostAsJsonAsync uses the instance as the HttpClient.
    /// </summary>
    public class InventoryFixedAssetsService : PantheonApiBaseClient, IInventoryFixedAssetsService
    {
        /// <summary>
        /// The URL provider is handed to the base class, which supplies the ApiUrl prefix used by
        /// every route here.
        /// </summary>
        public InventoryFixedAssetsService(IApiUrlProvider provider) : base(provider)
        {
        }

        public async Task<PagedResult<InventoryFixedAssetsPagedResult>> GetPagedList(InventoryFixedAssetsGridFilterModel filter)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // Only these seven filter fields reach the API; anything else on the grid filter model
            // is not sent.
            InventoryFixedAssetsPagedRequest req = new InventoryFixedAssetsPagedRequest
            {
                Length = filter.Length,
                Start = filter.Start,
                Keywords = filter.Keywords,
                ItemsDisplayType = filter.ItemsDisplayType,
                DateFrom = filter.DateFrom,
                DateTo = filter.DateTo,
                DocType = filter.DocType
            };

            HttpResponseMessage response = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/get-list", req);
            return await response.Content.ReadAsAsync<PagedResult<InventoryFixedAssetsPagedResult>>();
        }
        
        public async Task<InventoryFixedAssetsModel> GetByAcKey(string acKey)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // acKey is appended to the query string exactly as passed, in contrast to the search
            // methods further down.
            HttpResponseMessage httpResponseMessage = await GetAsync(ApiUrl + "/v1/inventory-fixed-assets/get?acKey=" + acKey);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsModel>();
        }

        public async Task<InventoryFixedAssetsModel> Create(InventoryFixedAssetsUpdateModel data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // Create and Update post the same model type to separate routes, and both read back a
            // full model from the response.
            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/create", data);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsModel>();
        }

        public async Task<InventoryFixedAssetsModel> Update(InventoryFixedAssetsUpdateModel data)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/update", data);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsModel>();
        }

        public async Task<CanDeleteResponse> Delete(InventoryFixedAssetsDeleteRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/delete", req);
            // Deletion answers with a CanDeleteResponse rather than a plain flag.
            return await httpResponseMessage.Content.ReadAsAsync<CanDeleteResponse>();
        }

        public async Task<bool> Confirm(int qid)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // This anonymous object is handed to PropertyHelper.GenerateProperties, and the result
            // is appended directly after the route. The POST carries no body, and the same pattern
            // recurs in Status, Fill, FillFAFromInventory and DeleteInventory.
            var reqParams = new { qid = qid };

            HttpResponseMessage httpResponseMessage = await PostAsync(ApiUrl + "/v1/inventory-fixed-assets/confirm" + PropertyHelper.GenerateProperties(reqParams), null);
            return await httpResponseMessage.Content.ReadAsAsync<bool>();
        }

        public async Task<string> Status(int qid)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            var reqParams = new { qid = qid };

            HttpResponseMessage httpResponseMessage = await GetAsync(ApiUrl + "/v1/inventory-fixed-assets/status" + PropertyHelper.GenerateProperties(reqParams));
            // Unlike every other method here, the body is returned as raw text rather than
            // deserialized.
            return await httpResponseMessage.Content.ReadAsStringAsync();
        }

        public async Task<InventoryFixedAssetsExportResponse> Export(InventoryFixedAssetsExportRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/export", req);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsExportResponse>();
        }
        
        public async Task<InventoryFixedAssetsBasicImportResponse> BasicImport(InventoryFixedAssetsBasicImportRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // Basic and advanced imports post different request types to different routes but read
            // the same response type.
            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/basic-import", req);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsBasicImportResponse>();
        }

        public async Task<InventoryFixedAssetsBasicImportResponse> AdvancedImport(InventoryFixedAssetsAdvancedImportRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/advanced-import", req);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsBasicImportResponse>();
        }

        public async Task<bool> Fill(int qid)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            var reqParams = new { qid = qid };

            HttpResponseMessage httpResponseMessage = await PostAsync(ApiUrl + "/v1/inventory-fixed-assets/fill" + PropertyHelper.GenerateProperties(reqParams), null);
            return await httpResponseMessage.Content.ReadAsAsync<bool>();
        }

        public async Task<InventoryFixedAssetsMoveToRegisterResponse> MoveToRegister(InventoryFixedAssetsMoveToRegisterRequest req)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            HttpResponseMessage httpResponseMessage = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/move-to-register", req);
            return await httpResponseMessage.Content.ReadAsAsync<InventoryFixedAssetsMoveToRegisterResponse>();
        }

        public async Task<bool> FillFAFromInventory(int qid, bool deptCostDrv = false)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // Both values are always sent, so a caller that omits deptCostDrv sends false.
            var reqParams = new { qid = qid, deptCostDrv = deptCostDrv };

            HttpResponseMessage httpResponseMessage = await PostAsync(ApiUrl + "/v1/inventory-fixed-assets/fill-fa-from-inventory" + PropertyHelper.GenerateProperties(reqParams), null);
            return await httpResponseMessage.Content.ReadAsAsync<bool>();
        }

        public async Task<bool> DeleteInventory( int qid)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            var reqParams = new { qid = qid };

            HttpResponseMessage httpResponseMessage = await PostAsync(ApiUrl + "/v1/inventory-fixed-assets/delete-inventory" + PropertyHelper.GenerateProperties(reqParams), null);
            return await httpResponseMessage.Content.ReadAsAsync<bool>();
        }

        public async Task<List<InventoryFixedAssetsItemModel>> GetIdents(string acKey)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            HttpResponseMessage httpResponseMessage = await GetAsync(ApiUrl + "/v1/inventory-fixed-assets/get-idents?acKey=" + acKey);
            return await httpResponseMessage.Content.ReadAsAsync<List<InventoryFixedAssetsItemModel>>();
        }

        public async Task<List<InventoryFixedAssetsItemModel>> FindFixedAssets(string searchTerm)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // A null term is sent as an empty string, and the term is percent-encoded so that
            // characters such as spaces survive the query string; for example, "a b" is sent as
            // "a%20b".
            HttpResponseMessage httpResponseMessage = await GetAsync(ApiUrl + "/v1/inventory-fixed-assets/find-fixed-assets?searchTerm=" + Uri.EscapeDataString(searchTerm ?? string.Empty));
            return await httpResponseMessage.Content.ReadAsAsync<List<InventoryFixedAssetsItemModel>>();
        }
        
        public async Task<List<FixedAssetLocationItemModel>> FindFixedAssetLocations(string searchTerm)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // Same null and encoding handling as FindFixedAssets, but against the location search
            // route with a location result type.
            HttpResponseMessage httpResponseMessage = await GetAsync(ApiUrl + "/v1/inventory-fixed-assets/find-fixed-asset-locations?searchTerm=" + Uri.EscapeDataString(searchTerm ?? string.Empty));
            return await httpResponseMessage.Content.ReadAsAsync<List<FixedAssetLocationItemModel>>();
        }

        public async Task<InventoryFixedAssetsItemModel> AddFixedAsset(InventoryFixedAssetsItemModel fa)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // The asset is posted as JSON, and the item the API sends back is returned in place of
            // the argument.
            var response = await this.PostAsJsonAsync(ApiUrl + "/v1/inventory-fixed-assets/add-fixed-asset", fa);
            return await response.Content.ReadAsAsync<InventoryFixedAssetsItemModel>();
        }
    }
}
