/*
 * Declares the order manager contract over THeOrder, extending IBaseManager<THeOrder>. It covers
 * paged and date-range listings, single-order lookups, updates, deletion helpers, stock
 * reservation, currency and price recalculation, and creating or cancelling documents from an
 * order. Most reads return the VHeOrder view, but Reload, GetTheOrderByAcKey and
 * GetLastInsertedByDocType return the THeOrder entity itself.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheOrderManager : IBaseManager<THeOrder>
    {
        PagedResult<VHeOrder> GetOrders(PaOrderListRequest data);
        VHeOrder GetByAcKey(string acKey);
        THeOrder GetTheOrderByAcKey(string acKey);
        VHeOrder Update(VHeOrder order, int userId, string username, string loc);
        void Delete(string acKey);
        void RecalculateHead(string acKey);
        THeOrder Reload(THeOrder order);
        OrderCreateDocumentProcedureResponse CreateNewDocument(OrderCreateNewDocumentRequest data, int userId);
        List<TransferStatistic> GetTransferStatistic();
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
        /// filterSubjectId defaults to null, so callers can omit it. This optional filter is what
        /// separates this method from the move manager's GetNeighbour.
        /// </summary>
        string GetNeighbour(string acKey, string docType, bool isPrevious, string filterSubjectId = null);
        IEnumerable<VHeOrder> GetOrdersByDate(DateTime dateFrom, DateTime dateTo, OrderCalendarRequest calendarRequest);
        void UpdateOrderCalendarData(OrderCalendarData calendarData, int userId);
        InvoiceProcedureResponse CancelOrder(InvoiceCancelData data, int userId);
        IQueryable<VHeOrder> GetFilteredForCancel(string acKey, string orderType);
        /// <summary>
        /// date is DateTime?, so callers may pass null; the implementation decides how a null date
        /// is matched.
        /// </summary>
        VHeOrder CheckIfOrderExists(string docType, DateTime? date, string customer);
        THeOrder GetLastInsertedByDocType(string docType);
        /// <summary>
        /// Unlike the move manager's MoveChaPriceClass, this returns nothing and also takes
        /// companyCurrency.
        /// </summary>
        void OrderChaPriceClass(ChangePriceClassRequest data, int userId, string companyCurrency);
        /// <summary>
        /// Takes the same RecalculateMovePositions request, user id, company currency and author as
        /// the move version, and returns the same response type.
        /// </summary>
        MoveGetOutSumResponse RecalculateOrderPositions(RecalculateMovePositions data, int userId, string companyCurrency, string author);
    }
}
