/*
 * Defines the work-order item contract. Its reads are built from a WorkOrderListRequest as
 * composable queries over items, operations, work, materials, services and daily-plan items.
 * Confirmation calls take PaWoExItem, PaWoExRegOper or ConfirmIssueRequest together with the
 * acting userId, and return WorkOrderItemCreateResponse. Mass confirmations are keyed only by
 * acKey and return GenericResponse. Single items are addressed either by an acKey with an integer
 * anNo, or by an integer QId.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IWorkOrderItemManager
    {
        IQueryable<THfWoexItem> GetWorkOrderItems(WorkOrderListRequest data);

        IQueryable<WorkOrderOperation> GetWorkOrderOperation(WorkOrderListRequest data);

        IQueryable<WOExMateTemp> GetWOMaterials(string key);

        IQueryable<THfWoexItemWork> GetWorkOrderItemWork(WorkOrderListRequest data);

        /// <summary>
        /// Returns IEnumerable rather than IQueryable, so any filters a caller adds afterwards run
        /// in memory instead of inside the query.
        /// </summary>
        IEnumerable<WoExOperWorkResult> GetWOHierarchyHistory(WorkOrderListRequest data);

		IQueryable<THfWoexItem> GetMaterialsForOperation(WorkOrderListRequest data);

		/// <summary>
		/// Addresses one item by its document key plus integer anNo, the same pair that
		/// IWorkOrderItemResourceManager uses for resources.
		/// </summary>
		THfWoexItem GetWorkOrderItem(string acKey, int anNo);

        IQueryable<VHfDailyPlanItem> GetDailyPlanItems(WorkOrderListRequest data);

        WorkOrderItemCreateResponse ConfirmIssueMat(PaWoExItem data, int userId);

        GenericResponse ConfirmIssueMatMass(string acKey);

        WorkOrderItemCreateResponse ConfimWoExItemSE(PaWoExRegOper data, int userId);

        /// <summary>
        /// Returns an integer for a document key, named as the new position; it takes no item data,
        /// so callers must pass the result along themselves.
        /// </summary>
        int GetNewPosition(string acKey);

        decimal GetItemStockOnDay(GetItemStockOnDayRequest request);

        /// <summary>
        /// Unlike the confirmation calls, this takes no userId and returns the added THfWoexItem.
        /// </summary>
        THfWoexItem AddWorkOrderItem(PaWoExItem request);

        IQueryable<THfWoexItem> Get();

        /// <summary>
        /// Takes the acting userId and reports through an UpdatePositionResponse rather than
        /// returning the updated item.
        /// </summary>
        UpdatePositionResponse Update(THfWoexItem model, int userId);

        GenericResponse SetOperationFinished(PaWoExRegOper data, int userId);

        IQueryable<WorkOrderOperation> GetServicesOperation(WorkOrderListRequest data);
        
        IQueryable<WorkOrderOperation> GetServiceOperationFromDailyPlan(WorkOrderListRequest data);

        WorkOrderItemCreateResponse ConfirmIssueSVC(ConfirmIssueRequest request, int userId);

        IQueryable<THfWoexItemWork> GetServiceWork(WorkOrderListRequest data);

        GenericResponse ConfirmServiceIssueMatMass(string acKey);

        GenericResponse ConfirmIssueMatMassSE(string acKey);

        IQueryable<ServiceWoPosition> GetServiceWOPositions(string key);

        WorkOrderItemCreateResponse ConfirmPositionsAllSVC(ConfirmIssueRequest request,int userId);

        /// <summary>
        /// Deletes by integer QId alone, with no userId, and reports the outcome through a
        /// GenericResponse.
        /// </summary>
        GenericResponse Delete(int QId);
    }
}
