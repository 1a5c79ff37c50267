/*
 * Async work order item calls. Every method takes the caller's token first. Each list query takes
 * a PagedRequest and returns a PagedResult, and lookups by work order key take an acKey string.
 * Confirmations send an item, an operation registration or a request model and return a create or
 * generic response; each mass confirmation takes an AcKeyRequestModel.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPAntheonApiWorkOrderItemClient
    {
        Task<PagedResult<PaWoExItem>> GetAsync(string token, PagedRequest data);
        Task<PagedResult<WorkOrderOperation>> GetWorkOrderOperationAsync(string token, PagedRequest data);
        Task<List<WOExMateTemp>> GetWOMaterialsAsync(string token, string acKey);
        Task<PagedResult<PaWoExItemWork>> GetItemWorkAsync(string token, PagedRequest data);
        /// <summary>
        /// An item is addressed by the pair acKey and anNo, not by the key alone.
        /// </summary>
        Task<PaWoExItem> GetByIdAsync(string token, string acKey, string anNo);
        Task<PagedResult<PaWoExItem>> GetMaterialsForOperationAsync(string token, PagedRequest data);
        Task<WorkOrderItemCreateResponse> ConfirmIssueMatAsync(string token, PaWoExItem data);
        Task<GenericResponse> ConfirmIssueMatMassAsync(string token, AcKeyRequestModel request);
        Task<WorkOrderItemCreateResponse> ConfimWoExItemSEAsync(string token, PaWoExRegOper data);
        Task<PagedResult<WorkOrderOperation>> GetDailyPlanItemsAsync(string token, PagedRequest data);
        Task<PagedResult<WoExOperWorkResult>> GetWOHierarchyHistoryAsync(string token, PagedRequest data);
        /// <summary>
        /// Gives an int position for a new item under the key acKey.
        /// </summary>
        Task<int> GetNewPosition(string token, string acKey);
        /// <summary>
        /// Returns a decimal stock quantity for the item and day named in the request.
        /// </summary>
        Task<decimal> GetItemStockOnDay(string token, GetItemStockOnDayRequest request);
        Task<PaWoExItem> AddPaWoExItem(string token, PaWoExItem request);
        Task<UpdatePositionResponse> UpdatePosition(string token, PaWoExItem request);
        Task<PagedResult<WorkOrderOperation>> GetServicesOperationAsync(string token, PagedRequest data);
        Task<WorkOrderItemCreateResponse> ConfirmIssueSVCAsync(string token, ConfirmIssueRequest request);
        Task<PagedResult<PaWoExItemWork>> GetServiceWorkAsync(string token, PagedRequest data);
        Task<GenericResponse> ConfirmServiceIssueMatMassAsync(string token, AcKeyRequestModel request);
        Task<GenericResponse> ConfirmIssueMatMassSEAsync(string token, AcKeyRequestModel request);
        Task<GenericResponse> SetOperationFinishedAsync(string token, PaWoExRegOper data);
        Task<List<ServiceWoPosition>> GetServiceWOPositionsAsync(string token, string acKey);
        Task<WorkOrderItemCreateResponse> ConfirmPositionsAllSVCAsync(string token, ConfirmIssueRequest request);
        /// <summary>
        /// Deletion uses the numeric qid, not the acKey and anNo pair.
        /// </summary>
        Task<GenericResponse> DeleteWoExItemAsync(string token, int qid);
    }
}
