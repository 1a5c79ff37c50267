/*
 * Declares work-order operations: fetch by key, a composable list query built from a request, and
 * neighbour navigation by document type and direction. It also covers reads of linked documents
 * and side products, receiving confirmation, and service order creation. GetWOSideProducts and
 * GetWoExLinkedDocuments take optional filters, an empty type and a null type, so callers may omit
 * them.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.v2;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

public interface IWorkOrdersV2Manager
{
    WorkOrderDto Get(string acKey);
    IQueryable<WorkOrderListDto> GetWorkOrders(WorkOrderListRequest data);
    THeSetItem GetProductImageById(string id);
    string GetNeighbour(string acKey, string docType, bool isPrevious);
    IEnumerable<LookupItemResponse> GetDeliveryPriority();
    IQueryable<WoExDocument> GetLinkMnemoWoEx(int woExQid);
    void DeleteLinkMnemoWoEx(int woExQid, int docQid);
    WoExReceiving GetReceiving(string key);
    IEnumerable<SpExecResult> ConfirmReceiving(WoExReceivingConfirm data);
    IEnumerable<LhfWoExtSideProductTemp> GetWOSideProducts(string key, string type = "");
    IQueryable<THfWoexItemWork> GetWoExItemWork(string key);
    void ServiceOrderCreate(ServiceOrderCreateRequest data);
    IEnumerable<WoExLinkedDocuments> GetWoExLinkedDocuments(string key, int? type = null);
}
