/*
 * Defines the work-order contract. It provides a VHfWoexSetsItem query shaped by a
 * WorkOrderListRequest, single THfWoex reads and updates, and two receive-creation variants that
 * take PaWoEx plus the acting userId. It also covers close checks returned as
 * WOCloseCheckingsResponse items, WOClose and OpenWO by key reporting a bool, default warehouse,
 * hold-up and scrap lookups, daily-plan linking and report permissions.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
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

		/// <summary>
		/// Links a work order key to a daily-plan key through one integer resource QId. The
		/// addOnLastInWork flag has no default, so every caller must choose it, and the bool result
		/// reports the outcome.
		/// </summary>
		bool AddOnDailyPlan(string WoKey, string DPKey, int WoExItemResQid, bool addOnLastInWork);

        ReportPermissionsResponse GetReportPermissions(string reportKey);
    }
}
