/*
 * Covers work orders: list queries of VHfWoexSetsItem from a WorkOrderListRequest, lookup and
 * update of one THfWoex, receive creation in two variants, close checks plus closing and reopening
 * by key, hold-up and scrap sets, lookups by document type, daily-plan placement and report
 * permissions.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IWorkOrderManager
{
    IQueryable<VHfWoexSetsItem> GetWorkOrders(WorkOrderListRequest data);
    THfWoex GetWorkOrderByAcKey(string acKey);
    WorkOrderReceiveDataResponse CreateReceive(PaWoEx data, int userId);
    WorkOrderReceiveDataResponse CreateReceiveSE(PaWoEx data, int userId);
    WOGetReceiverIssuerResponse GetReceiverIssuer(string docType, string type, string ident);
    IEnumerable<WOCloseCheckingsResponse> GetWOCloseCheckings(string key, string prodType);
    bool WOClose(string key);
    bool OpenWO(string key);
    THfWoex Update(THfWoex workOrder, int userId);
    IQueryable<THfWoex> Get();
    DefaultWarehouseResponse GetDefaultWarehouse(string docType);
    IQueryable<VHfSetHoldUp> GetSetHoldUps();
    IQueryable<THfSetScrap> GetSetScraps();
    bool AddOnDailyPlan(string WoKey, string DPKey, int WoExItemResQid, bool addOnLastInWork);
    ReportPermissionsResponse GetReportPermissions(string reportKey);
}
