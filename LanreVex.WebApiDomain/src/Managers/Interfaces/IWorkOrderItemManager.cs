/*
 * Covers work-order items. It offers composable queries over items, operations, work entries,
 * materials, daily-plan items and service positions, most of them driven by a
 * WorkOrderListRequest. It also declares confirmations, finishing, position and stock reads, and
 * custom-data templates. Confirmations that take a request object also take a userId, while the
 * mass variants take only an acKey and return GenericResponse.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Manufacturing;
using System.Collections.Generic;
using System.Linq;
using WoExOperWorkResult = LanreVex.WebApi.Contracts.WoExOperWorkResult;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IWorkOrderItemManager
{
    IQueryable<THfWoexItem> GetWorkOrderItems(WorkOrderListRequest data);
    IQueryable<WorkOrderOperation> GetWorkOrderOperation(WorkOrderListRequest data);
    IQueryable<WOExMateTemp> GetWOMaterials(string key);
    IQueryable<THfWoexItemWork> GetWorkOrderItemWork(WorkOrderListRequest data);
    IEnumerable<WoExOperWorkResult> GetWOHierarchyHistory(WorkOrderListRequest data);
    IQueryable<THfWoexItem> GetMaterialsForOperation(WorkOrderListRequest data);
    /// <summary>
    /// Identifies one item by the pair acKey and anNo, the same pair that the resource manager uses
    /// to look up an item's resources.
    /// </summary>
    THfWoexItem GetWorkOrderItem(string acKey, int anNo);
    IQueryable<VHfDailyPlanItem> GetDailyPlanItems(WorkOrderListRequest data);
    WorkOrderItemCreateResponse ConfirmIssueMat(PaWoExItem data, int userId);
    GenericResponse ConfirmIssueMatMass(string acKey);
    WorkOrderItemCreateResponse ConfimWoExItemSE(PaWoExRegOper data, int userId);
    int GetNewPosition(string acKey);
    decimal GetItemStockOnDay(GetItemStockOnDayRequest request);
    THfWoexItem AddWorkOrderItem(PaWoExItem request);
    IQueryable<THfWoexItem> Get();
    UpdatePositionResponse Update(THfWoexItem model, int userId);
    GenericResponse SetOperationFinished(PaWoExRegOper data, int userId);
    IQueryable<WorkOrderOperation> GetServicesOperation(WorkOrderListRequest data);
    IQueryable<WorkOrderOperation> GetServiceOperationFromDailyPlan(WorkOrderListRequest data);
    WorkOrderItemCreateResponse ConfirmIssueSVC(ConfirmIssueRequest request, int userId);
    IQueryable<THfWoexItemWork> GetServiceWork(WorkOrderListRequest data);
    GenericResponse ConfirmServiceIssueMatMass(string acKey);
    GenericResponse ConfirmIssueMatMassSE(string acKey);
    IQueryable<ServiceWoPosition> GetServiceWOPositions(string key);
    WorkOrderItemCreateResponse ConfirmPositionsAllSVC(ConfirmIssueRequest request, int userId);
    GenericResponse Delete(int QId);


    /// <summary>
    /// Templates are read by a string key, saved with a bool result, and deleted by QId, which
    /// returns a GenericResponse.
    /// </summary>
    TWtWoExItemsCustomDataTemplate GetWoExItemsCustomDataTemplate(string key);

    bool SaveWoExItemsCustomDataTemplate(TWtWoExItemsCustomDataTemplate model);

    GenericResponse DeleteWoExItemsCustomDataTemplate(int QId);

    /// <summary>
    /// moveItemQid defaults to null, so callers may pass only the item's QId.
    /// </summary>
    IQueryable<TWtWoExItemsCustomData> GetWoExItemsCustomData(int woExItemQid, int? moveItemQid = null);

    IQueryable<PaLinkWoExItemMoveItem> GetLinkWoExItemMoveItem(PaWoExItem data);
}
