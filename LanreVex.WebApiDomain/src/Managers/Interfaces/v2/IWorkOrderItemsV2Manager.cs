/*
 * Declares the work-order item operations. Materials, operations and their SE variants are read as
 * temporary item rows by order key. Material issue and operation work are confirmed separately,
 * and materials or operations are added from a create request. Hold-up, scrap, worker and
 * custom-data lookups are also exposed. Many reads return IQueryable, so callers can compose
 * further filters before the query runs, while the confirm calls return SpExecResult sequences.
 * The two temp-data methods are the only asynchronous members.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.v2;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Manufacturing;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IWorkOrderItemsV2Manager
{
    IEnumerable<LhfWoExMateTemp> GetWOMaterials(string key);
    IEnumerable<LhfWoExOperTemp> GetWOOperations(string key);
    IEnumerable<PaWoExRegOper> GetWoExRegOperActive(WorkOrderListRequest data);
    /// <summary>
    /// ResQid defaults to 0, so callers that delete by QId alone pass only the first argument.
    /// </summary>
    GenericResponse Delete(int QId, int ResQid = 0);
    IEnumerable<LookupItemResponse> GetDailyPlanItems(string search);
    bool AddOperationOnDailyPlan(string WoKey, string DPKey, int WoExItemResQid, bool addOnLastInWork);
    GenericResponse FinishAllMaterials(string acKey);
    GenericResponse FinishAllMaterialsSE(string acKey);
    
    int GetNewAnNo(string key);
    WorkOrderItemsDefaults GetIdentDefaults(string ident);
    
    bool AddWorkOrderMaterial(WorkOrderItemsCreate request);
    bool AddWorkOrderOperation(WorkOrderItemsCreate request);
    Task<bool> AddWorkOrderItemTempData(TWtWoExItemTempData item);
    Task<TWtWoExItemTempData> GetWorkOrderItemTempData(int anLnkQid);
    IEnumerable<SpExecResult> ConfirmMaterialsIssue(WoExMaterialsConfirm data);
    IEnumerable<SpExecResult> ConfirmOperationsWork(WoExOperationsConfirm data);
    IQueryable<VHfSetHoldUp> GetSetHoldUps();
    IQueryable<THfSetScrap> GetSetScraps();
    IEnumerable<WorkersListResponse> GetWoExWorkers();
    
    SpWorkRegCommitWork GetWoExRegOperAct(PaWoExRegOper data, int userId);
    IQueryable<THfWoexItemWork> GetWoExItemWork(int QId, string resursID);
    /// <summary>
    /// moveItemQid is nullable and defaults to null, so callers can request custom data for the
    /// work-order item alone.
    /// </summary>
    IQueryable<TWtWoExItemsCustomData> GetWoExItemsCustomData(int woExItemQid, int? moveItemQid = null);
    
    IEnumerable<LhfWoExItemSeTemp> GetWOExItemSETemp(string key, int itemType);
    IEnumerable<SpExecResult> ConfirmOperationsWorkSE(WoExOperationsConfirm data);
    IEnumerable<SpExecResult> ConfirmMaterialsIssueSE(WoExMaterialsConfirm data);
    IQueryable<ServiceWoPosition> GetServiceWOPositions(string key, int itemType);
    IQueryable<PaLinkWoExItemMoveItem> GetLinkWoExItemMoveItem(int woExItemQid);
}
