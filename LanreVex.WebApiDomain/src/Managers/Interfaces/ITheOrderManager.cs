/*
 * Order headers keyed by a string acKey: listing, lookup, update and delete, recalculation,
 * currency and price-class changes, stock reservation, cancellation and document creation. List
 * members return IQueryable<VHeOrder>, so filters and paging added by the caller run as part of
 * one query. Single lookups return either the VHeOrder view row or the THeOrder row. Most writes
 * take the acting userId, and the currency-related ones also take the company currency from the
 * caller.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheOrderManager
    {
        IQueryable<VHeOrder> GetOrders(PaOrderListRequest data);

        VHeOrder GetByAcKey(string acKey);

        IQueryable<VHeOrder> GetVheOrder();

        THeOrder GetTheOrderByAcKey(string acKey);

        VHeOrder Update(VHeOrder order, int userId, string username, string loc);

        void Delete(string acKey);

        void RecalculateHead(string acKey);

        /// <summary>
        /// Takes and returns a THeOrder, so callers should keep the returned instance; this
        /// contract does not say whether it is the same object as the argument.
        /// </summary>
        THeOrder Reload(THeOrder order);

        OrderCreateDocumentProcedureResponse CreateNewDocument(OrderCreateNewDocumentRequest data, int userId);

        System.Collections.Generic.List<TransferStatistic> GetTransferStatistic();

        void CreateFromOrderUpdateDate(CreateFromOrderUpdateDate model);

        MoveGetOutSumResponse OrderGetOutSum(MoveGetOutSumRequest data, int userId);

        bool OrderBeforeDelete(string acKey, int userId);

        void DeleteOrderConnections(string acKey);

        void OrderStockResDelOrd(string acKey);

        DeletePermissionResponse GetDepartmentSecurityForOrder(string acKey);

        DeletePermissionResponse GetWarehouseSecurityForOrder(string acKey);

        OrderStockRes OrderStockRes(string acKey, int anNo, string type, string resType);

        MoveGetOutSumResponse ChangeOrderCurrency(ChangeMoveCurrencyRequest data, int userId, string companyCurrency);

        /// <summary>
        /// isPrevious picks the search direction; filterSubjectId is optional with a null default,
        /// and that default is compiled into each caller.
        /// </summary>
        System.String GetNeighbour(System.String acKey, System.String docType, System.Boolean isPrevious, System.String filterSubjectId = null);

        /// <summary>
        /// Both range ends are plain DateTime, so each call supplies them; the request object
        /// carries any further calendar criteria.
        /// </summary>
        IQueryable<VHeOrder> GetOrdersByDate(System.DateTime dateFrom, System.DateTime dateTo, OrderCalendarRequest calendarRequest);

        void UpdateOrderCalendarData(OrderCalendarData calendarData, int userId);

        InvoiceProcedureResponse CancelOrder(LanreVex.WebApi.Contracts.InvoiceCancelData data, int userId);

        IQueryable<VHeOrder> GetFilteredForCancel(string acKey, string orderType);

        /// <summary>
        /// date is DateTime? and may be passed as null; docType and customer are plain strings.
        /// </summary>
        VHeOrder CheckIfOrderExists(string docType, System.DateTime? date, string customer);

        THeOrder GetLastInsertedByDocType(string docType);

        void OrderChaPriceClass(ChangePriceClassRequest data, int userId, string companyCurrency);

        MoveGetOutSumResponse RecalculateOrderPositions(RecalculateMovePositions data, int userId, string companyCurrency, string author);

        bool CheckIfWorkerInUse(InvoiceIdentInputCheckModel checkModel);
    }
}
