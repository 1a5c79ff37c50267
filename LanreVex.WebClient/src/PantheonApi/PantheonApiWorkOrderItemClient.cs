/*
 * Wraps the work-order item endpoints of the web API as typed async methods, using the same steps
 * as the work-order client: set the token, send one request to an ApiUrl route under
 * WorkOrderItem, and deserialize the body without a status check. Paged listings POST a
 * PagedRequest and receive a PagedResult of their row type. Single lookups GET with keys in the
 * path, and confirmations POST the item or request model. The class's own GetAsync takes a
 * PagedRequest. Calls made inside the class with a single URL string bind instead to the inherited
 * HTTP GetAsync.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Collections.Generic;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkOrderItemClient : PantheonApiBaseClient, IPAntheonApiWorkOrderItemClient
    {
        /// <summary>
        /// The provider is passed to the base class, which supplies the ApiUrl used by every route
        /// here.
        /// </summary>
        public PantheonApiWorkOrderItemClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Despite its name, this overload issues a POST, because the PagedRequest is sent as the
        /// JSON body.
        /// </summary>
        public async Task<PagedResult<PaWoExItem>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetWorkOrderItems", data);
            return await response.Content.ReadAsAsync<PagedResult<PaWoExItem>>();
        }

        public async Task<PagedResult<WorkOrderOperation>> GetWorkOrderOperationAsync(string token, PagedRequest data)
        {
            SetToken(token);
            // Operations come back as WorkOrderOperation rows; GetDailyPlanItemsAsync and
            // GetServicesOperationAsync return the same row type from other routes.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetWorkOrderOperation", data);
            return await response.Content.ReadAsAsync<PagedResult<WorkOrderOperation>>();
        }

        public async Task<List<WOExMateTemp>> GetWOMaterialsAsync(string token, string acKey)
        {
            SetToken(token);
            // Called with one string, GetAsync binds to the inherited HTTP GET, not to this
            // class's two-argument GetAsync overload.
            var response = await GetAsync($"{ApiUrl}/WorkOrderItem/GetWOMaterials/{acKey}");
            return await response.Content.ReadAsAsync<List<WOExMateTemp>>();
        }

        public async Task<PagedResult<PaWoExItemWork>> GetItemWorkAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetWorkOrderItemWork", data);
            return await response.Content.ReadAsAsync<PagedResult<PaWoExItemWork>>();
        }

        public async Task<PagedResult<WoExOperWorkResult>> GetWOHierarchyHistoryAsync(string token, PagedRequest data)
        {
            SetToken(token);
            // The history rows are read as WoExOperWorkResult, a different row type from the item
            // work listing above.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetWOHierarchyHistory", data);
            return await response.Content.ReadAsAsync<PagedResult<WoExOperWorkResult>>();
        }

        public async Task<PaWoExItem> GetByIdAsync(string token, string acKey, string anNo)
        {
            SetToken(token);
            // Both keys fill fixed path positions acKey/anNo and are inserted without escaping.
            var response = await GetAsync($"{ApiUrl}/WorkOrderItem/GetWorkOrderItem/{acKey}/{anNo}");
            return await response.Content.ReadAsAsync<PaWoExItem>();
        }

        public async Task<PagedResult<PaWoExItem>> GetMaterialsForOperationAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetMaterialsForOperation", data);
            return await response.Content.ReadAsAsync<PagedResult<PaWoExItem>>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfirmIssueMatAsync(string token, PaWoExItem data)
        {
            SetToken(token);
            // The item is posted whole, and the WorkOrderItemCreateResponse is read from whatever
            // body the server returns.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfirmIssueMat", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        public async Task<GenericResponse> ConfirmIssueMatMassAsync(string token, AcKeyRequestModel request)
        {
            SetToken(token);
            // Mass confirmation sends only an AcKeyRequestModel, identifying the work order by key
            // rather than by individual items.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfirmIssueMatMass", request);
            return await response.Content.ReadAsAsync<GenericResponse>();
        }

        public async Task<GenericResponse> ConfirmIssueMatMassSEAsync(string token, AcKeyRequestModel request)
        {
            SetToken(token);
            // The request is identical to ConfirmIssueMatMassAsync; only the route differs.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfirmIssueMatMassSE", request);
            return await response.Content.ReadAsAsync<GenericResponse>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfimWoExItemSEAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            // A PaWoExRegOper body is posted; SetOperationFinishedAsync sends the same type to
            // another route and returns a GenericResponse instead.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfimWoExItemSE", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        public async Task<PagedResult<WorkOrderOperation>> GetDailyPlanItemsAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetDailyPlanItems", data);
            return await response.Content.ReadAsAsync<PagedResult<WorkOrderOperation>>();
        }

        public async Task<int> GetNewPosition(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrderItem/GetNewPosition/{acKey}");
            // The body must be a bare JSON number, which ReadAsAsync<int> parses as the new
            // position.
            return await response.Content.ReadAsAsync<int>();
        }

        public async Task<decimal> GetItemStockOnDay(string token, GetItemStockOnDayRequest request)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetItemStockOnDay", request);
            // The stock is read as decimal, so fractional quantities such as 2.5 are kept exactly.
            return await response.Content.ReadAsAsync<decimal>();
        }

        public async Task<PaWoExItem> AddPaWoExItem(string token, PaWoExItem request)
        {
            SetToken(token);
            // The returned PaWoExItem is a new object read from the body, separate from the
            // request passed in.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/AddWorkOrderItem", request);
            return await response.Content.ReadAsAsync<PaWoExItem>();
        }

        public async Task<UpdatePositionResponse> UpdatePosition(string token, PaWoExItem request)
        {
            SetToken(token);
            // The same item type is posted as in AddPaWoExItem, but the answer is an
            // UpdatePositionResponse.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/UpdatePosition", request);
            return await response.Content.ReadAsAsync<UpdatePositionResponse>();
        }

        public async Task<PagedResult<WorkOrderOperation>> GetServicesOperationAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetServicesOperation", data);
            return await response.Content.ReadAsAsync<PagedResult<WorkOrderOperation>>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfirmIssueSVCAsync(string token, ConfirmIssueRequest data)
        {
            SetToken(token);
            // ConfirmPositionsAllSVCAsync posts the same ConfirmIssueRequest type; only the route
            // tells the two confirmations apart.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfirmIssueSVC", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        public async Task<PagedResult<PaWoExItemWork>> GetServiceWorkAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/GetServiceWork", data);
            return await response.Content.ReadAsAsync<PagedResult<PaWoExItemWork>>();
        }

        public async Task<GenericResponse> ConfirmServiceIssueMatMassAsync(string token, AcKeyRequestModel request)
        {
            SetToken(token);
            // Like the other mass confirmations, only the AcKeyRequestModel is sent, here to the
            // service route.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfirmServiceIssueMatMass", request);
            return await response.Content.ReadAsAsync<GenericResponse>();
        }

        public async Task<GenericResponse> SetOperationFinishedAsync(string token, PaWoExRegOper data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/SetOperationFinished", data);
            return await response.Content.ReadAsAsync<GenericResponse>();
        }

        public async Task<List<ServiceWoPosition>> GetServiceWOPositionsAsync(string token, string acKey)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrderItem/GetServiceWOPositions/{acKey}");
            // acKey is the only path segment, and the positions come back as a plain list, not a
            // paged result.
            return await response.Content.ReadAsAsync<List<ServiceWoPosition>>();
        }

        public async Task<WorkOrderItemCreateResponse> ConfirmPositionsAllSVCAsync(string token, ConfirmIssueRequest data)
        {
            SetToken(token);
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItem/ConfirmPositionsAllSVC", data);
            return await response.Content.ReadAsAsync<WorkOrderItemCreateResponse>();
        }

        public async Task<GenericResponse> DeleteWoExItemAsync(string token, int qid)
        {
            SetToken(token);
            // Deletion uses HTTP DELETE with the numeric qid in the path, and the outcome is read
            // as a GenericResponse.
            var response = await DeleteAsync($"{ApiUrl}/WorkOrderItem/Delete/{qid}");
            return await response.Content.ReadAsAsync<GenericResponse>();
        }
    }
}
