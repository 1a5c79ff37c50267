/*
 * Declares work order item and resource access. Listings page items, operations, work entries,
 * materials and daily plan items through the shared WorkOrderListRequest; material issue and work
 * confirmations come in plain and SE variants attributed to a user.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IWorkOrderItemManager
	{
		PagedResult<THfWoexItem> GetWorkOrderItems(WorkOrderListRequest data);
		PagedResult<WorkOrderOperation> GetWorkOrderOperation(WorkOrderListRequest data);
		PagedResult<THfWoexItem> GetWOOperationsWithResources(WorkOrderListRequest data);

		PagedResult<THfWoexItemWork> GetWorkOrderItemWork(WorkOrderListRequest data);
		PagedResult<THfWoexItemWork> GetWorkOrderOperWork(WorkOrderListRequest data);
		PagedResult<THfWoexItem> GetMaterialsForOperation(WorkOrderListRequest data);
		/// <summary>
		/// Selects a single item by work order key and number.
		/// </summary>
		THfWoexItem GetWorkOrderItem(string acKey, int anNo);
		PagedResult<VHfDailyPlanItem> GetDailyPlanItems(WorkOrderListRequest data);
		WorkOrderItemCreateResponse ConfimIssueMat(PaWoExItem data, int userId);
		WorkOrderItemCreateResponse ConfimIssueMatSE(PaWoExItem data, int userId);
		WorkOrderItemCreateResponse ConfimWork(PaWoExItemWork data, int userId);
		WorkOrderItemCreateResponse ConfimWorkSE(PaWoExItemWork data, int userId);
		int GetNewPosition(string acKey);
		decimal GetItemStockOnDay(GetItemStockOnDayRequest request);
		THfWoexItem AddWorkOrderItem(PaWoExItem request);
		/// <summary>
		/// Returns the item query as IQueryable, so callers can add filters before it is executed.
		/// </summary>
		System.Linq.IQueryable<THfWoexItem> Get();
	}

	public interface IWorkOrderItemResourceManager
	{
		System.Linq.IQueryable<THfWoexItemResource> Get();
		/// <summary>
		/// This overload selects resources by key and number; the next one takes the shared list
		/// request.
		/// </summary>
		PagedResult<THfWoexItemResource> GetWorkOrderItemResources(string acKey, int anNo);
		PagedResult<THfWoexItemResource> GetWorkOrderItemResources(WorkOrderListRequest data);
		THfWoexItemResource AddWorkOrderItemResource(PaWoExItemResources request);
	}
}
