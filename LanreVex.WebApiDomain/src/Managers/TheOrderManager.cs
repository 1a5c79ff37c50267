using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static LanreVex.WebApiDomain.Managers.TheMoveManager;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// Order headers (tHE_Order, read through vHE_Order): reads, header writes and totals go through
/// the EF model; the steps that create documents, reserve stock, cancel or reprice run the
/// pHE_Order... procedures, as the order lines (pHE_OrderItemUpdate) and moves do.
/// </summary>
public class TheOrderManager : BaseManager<THeOrder>, ITheOrderManager
{
    /// <summary>The temporary table the document-creating procedure reports its transfers in.</summary>
    private const string TransferTable = "lHE_OrderTransfer";

    public TheOrderManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Buyer orders have document types of set "N" and type "P", supplier orders type "I"; then the
    /// request's document type, period, status, words, user and column filter; OnlyLastTen keeps
    /// the ten last inserted.
    /// </summary>
    public IQueryable<VHeOrder> GetOrders(PaOrderListRequest data)
    {
        var type = data.OrderType == OrderType.Supplier ? DocTypeAcType.Issues : DocTypeAcType.Reciepts;
        var orders = Context.VHeOrder.Where(x => x.AcDocTypeNavigation.AcSetOf == "N" && x.AcDocTypeNavigation.AcType == type
                                                 && (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType)
                                                 && (data.DateFrom == null || x.AdDate >= data.DateFrom)
                                                 && (data.DateTo == null || x.AdDate <= data.DateTo)
                                                 && (string.IsNullOrEmpty(data.Status) || x.AcStatus == data.Status)
                                                 && (data.ShowOnlyUserQid == null || x.AnClerk == data.ShowOnlyUserQid || x.AnUserIns == data.ShowOnlyUserQid)
                                                 && (string.IsNullOrEmpty(data.Keywords) || x.AcKeyView.Contains(data.Keywords) || x.AcConsignee.Contains(data.Keywords) || x.AcReceiver.Contains(data.Keywords)))
            .Filter(data);
        return data.OnlyLastTen ? orders.OrderByDescending(o => o.AdTimeIns).Take(10) : orders;
    }

    public VHeOrder GetByAcKey(string acKey)
    {
        return Context.VHeOrder
            .Include(i => i.AcDocTypeNavigation)
            .Include(i => i.THeOrderItem)
            .SingleOrDefault(x => x.AcKey == acKey);
    }

    public IQueryable<VHeOrder> GetVheOrder()
    {
        return Context.VHeOrder;
    }

    public THeOrder GetTheOrderByAcKey(string acKey)
    {
        return DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
    }

    /// <summary>
    /// Writes the header to tHE_Order, under a new key of the document type when it has none yet,
    /// and hands back the order as the view reads it, or the given order with the error.
    /// </summary>
    public VHeOrder Update(VHeOrder order, int userId, string username, string loc)
    {
        try
        {
            Context.Entry(order).State = EntityState.Detached;
            var entity = string.IsNullOrEmpty(order.AcKey) ? null : DbEntitySet.SingleOrDefault(x => x.AcKey == order.AcKey);
            if (entity == null)
            {
                var date = order.AdDate ?? DateTime.Today;
                entity = Create(new THeOrder { AcKey = GetNewAcKey(order.AcDocType, date, "tHE_Order"), AdDate = date, AdTimeIns = DateTime.Now, AnUserIns = userId });
            }
            entity.AcDocType = order.AcDocType;
            entity.AdDate = order.AdDate ?? entity.AdDate;
            entity.AcStatus = order.AcStatus;
            entity.AcWayOfSale = order.AcWayOfSale;
            entity.AcConsignee = order.AcConsignee;
            entity.AcReceiver = order.AcReceiver;
            entity.AcContactPrsn = order.AcContactPrsn;
            entity.AcContactPrsn3 = order.AcContactPrsn3;
            entity.AcPriceRate = order.AcPriceRate;
            entity.AcPayMethod = order.AcPayMethod;
            entity.AcDelivery = order.AcDelivery;
            entity.AcForm = order.AcForm;
            entity.AdDeliveryDeadline = order.AdDeliveryDeadline;
            entity.AnDaysForValid = order.AnDaysForValid;
            entity.AdDateValid = order.AdDateValid;
            entity.AnDaysForPayment = order.AnDaysForPayment;
            entity.AnClerk = order.AnClerk;
            entity.AcConfrm = order.AcConfrm;
            entity.AcWarehouse = order.AcWarehouse;
            entity.AcStatement = order.AcStatement;
            entity.AcCurrency = order.AcCurrency;
            entity.AnFxRate = order.AnFxRate;
            entity.AcDept = order.AcDept;
            entity.AcDoc1 = order.AcDoc1;
            entity.AcDoc2 = order.AcDoc2;
            entity.AdDateDoc1 = order.AdDateDoc1;
            entity.AdDateDoc2 = order.AdDateDoc2;
            entity.AcFinished = order.AcFinished;
            entity.AcParity = order.AcParity;
            entity.AcParityPost = order.AcParityPost;
            entity.AnBnkAcctNo = order.AnBnkAcctNo;
            entity.AnOurBankAcctNo = order.AnOurBankAcctNo;
            entity.AnOurBankAcctNoFgn = order.AnOurBankAcctNoFgn;
            entity.AnFgnBankNo = order.AnFgnBankNo;
            entity.AcCode1 = order.AcCode1;
            entity.AcCode2 = order.AcCode2;
            entity.AcCode3 = order.AcCode3;
            entity.AcRefNo1 = order.AcRefNo1;
            entity.AcRefNo2 = order.AcRefNo2;
            entity.AcRefNo3 = order.AcRefNo3;
            entity.AcRefNo4 = order.AcRefNo4;
            entity.AcTriangTrans = order.AcTriangTrans;
            entity.AcRetailSale = order.AcRetailSale;
            entity.AcBuyerCostCenterId = order.AcBuyerCostCenterId;
            entity.AcBuyerID = order.AcBuyerID;
            entity.AnNoteClerk = order.AnNoteClerk;
            entity.AcNote = order.AcNote;
            entity.AcInternalNote = order.AcInternalNote;
            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;
            Context.SaveChanges();
            return Context.VHeOrder.AsNoTracking().SingleOrDefault(x => x.AcKey == entity.AcKey) ?? order;
        }
        catch (Exception ex)
        {
            order.Error = ex.Message;
            return order;
        }
    }

    /// <summary>
    /// Marks the order and its lines for removal; the caller saves.
    /// </summary>
    public void Delete(string acKey)
    {
        Context.THeOrderItem.RemoveRange(Context.THeOrderItem.Where(x => x.AcKey == acKey));
        Remove(DbEntitySet.SingleOrDefault(x => x.AcKey == acKey));
    }

    /// <summary>
    /// Puts the sums of the lines (value, discount, VAT, for pay) on the header and saves.
    /// </summary>
    public void RecalculateHead(string acKey)
    {
        var order = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
        if (order == null)
        {
            return;
        }
        var items = Context.THeOrderItem.Where(x => x.AcKey == acKey);
        order.AnValue = items.Sum(s => s.AnPvvalue) ?? 0;
        order.AnDiscount = items.Sum(s => s.AnPvdiscount) ?? 0;
        order.AnVat = items.Sum(s => s.AnPvvat) ?? 0;
        order.AnForPay = items.Sum(s => s.AnPvforPay) ?? 0;
        Context.SaveChanges();
    }

    public THeOrder Reload(THeOrder order)
    {
        Context.Entry(order).Reload();
        return order;
    }

    /// <summary>
    /// Creates a document of the given type from the order's (selected) lines; the procedure reports
    /// each line's transfer in the temporary table, which GetTransferStatistic reads again.
    /// </summary>
    public OrderCreateDocumentProcedureResponse CreateNewDocument(OrderCreateNewDocumentRequest data, int userId)
    {
        var conn = Context.Database.GetDbConnection();
        StockProceduresHelper.ExecuteSqlQueryScript(conn, StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", TransferTable).Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty));
        var result = Run(Context, "pHE_OrderCreateDocument", data.DocumentAcKey,
            In("@cKey", data.DocumentAcKey), In("@cDocType", data.DocType), In("@cOrderType", data.OrderType), In("@cOrderDocType", data.OrderDocType),
            In("@dDate", data.CreateDate), In("@dDateInv", data.InvoiceDate), In("@dDateVAT", data.TaxDate),
            In("@cFillSubject", data.FillSubject ? "T" : "F"), In("@cFillAccountData", data.FillAccountDataFromSubject ? "T" : "F"),
            In("@cConfirmTransfered", data.ConfirmTransferedDocuments ? "T" : "F"),
            In("@cItems", data.SelectedIdents == null ? null : string.Join(";", data.SelectedIdents)), In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        return new OrderCreateDocumentProcedureResponse { AcKey = result.AcKey, DocType = data.DocType, DtType = data.OrderType, Status = result.Status, Error = result.Error, Items = GetTransferStatistic() };
    }

    public List<TransferStatistic> GetTransferStatistic()
    {
        return OrderProceduresHelper.GetTransferStatisticItemsWithSelect(Context.Database.GetDbConnection(), $"select * from #{TransferTable}");
    }

    /// <summary>
    /// Gives the document made from the order the order's key and date as its order reference.
    /// </summary>
    public void CreateFromOrderUpdateDate(CreateFromOrderUpdateDate model)
    {
        var order = DbEntitySet.AsNoTracking().SingleOrDefault(x => x.AcKey == model.AcKeyOrder);
        var move = Context.THeMove.SingleOrDefault(x => x.AcKey == model.AcKeyMove);
        if (order == null || move == null)
        {
            return;
        }
        move.AcDoc1 = GeAcKeysView(new[] { order.AcKey }).FirstOrDefault()?.AcKeyView ?? order.AcKey;
        move.AdDateDoc1 = order.AdDate;
        Context.SaveChanges();
    }

    public MoveGetOutSumResponse OrderGetOutSum(MoveGetOutSumRequest data, int userId)
    {
        var docType = Context.VPaSetDocType.AsNoTracking().SingleOrDefault(x => x.AcDocType == data.DocType);
        return InvoiceSumsProceduresHelper.InvoiceGetOutSum(Context.Database.GetDbConnection(), "pHE_OrderGetOutSum", data, docType, userId);
    }

    /// <summary>
    /// An order may be changed by deletion while it exists and none of its lines has been
    /// transferred to a document.
    /// </summary>
    public bool OrderBeforeDelete(string acKey, int userId)
    {
        return DbEntitySet.Any(x => x.AcKey == acKey) && !Context.THeLinkMoveItemOrderItem.Any(x => x.Aclnkkey == acKey);
    }

    public void DeleteOrderConnections(string acKey)
    {
        SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent(ResourceName.DeleteOrderConnections))
            .WithParameter("AcKey", acKey)
            .ExecuteCommand();
    }

    /// <summary>
    /// Removes the stock reservations of all the order's lines, as DeleteOrderItemConnections does
    /// for one line.
    /// </summary>
    public void OrderStockResDelOrd(string acKey)
    {
        Context.Database.ExecuteSqlRaw("DELETE SR FROM tHE_StockRes SR JOIN tHE_StockResOrder SRO ON SR.anQId = SRO.anStockResQId JOIN the_OrderItem OI ON OI.anQId = SRO.anOrderItemQId WHERE OI.acKey = @acKey",
            new SqlParameter("@acKey", (object)acKey ?? DBNull.Value));
    }

    public DeletePermissionResponse GetDepartmentSecurityForOrder(string acKey)
    {
        return Context.GetDepartmentSecurityForOrder(acKey);
    }

    public DeletePermissionResponse GetWarehouseSecurityForOrder(string acKey)
    {
        return Context.GetWarehouseSecurityForOrder(acKey);
    }

    /// <summary>
    /// Reserves (or with resType "D" releases) stock for one line and reports the stock, the
    /// reserved quantity and the status.
    /// </summary>
    public OrderStockRes OrderStockRes(string acKey, int anNo, string type, string resType)
    {
        using (var cmd = Procedure(Context, "pHE_OrderStockRes", In("@cKey", acKey), In("@nNo", anNo), In("@cType", type), In("@cResType", resType),
                   Out("@nStock", SqlDbType.Money), Out("@nReserved", SqlDbType.Money), Out("@cStatus", SqlDbType.NVarChar, 2)))
        {
            cmd.ExecuteNonQuery();
            return new OrderStockRes { Stock = cmd.GetParameterData<decimal>("@nStock"), Reserved = cmd.GetParameterData<decimal>("@nReserved"), Status = cmd.GetParameterData<string>("@cStatus") };
        }
    }

    public MoveGetOutSumResponse ChangeOrderCurrency(ChangeMoveCurrencyRequest data, int userId, string companyCurrency)
    {
        return Recalculate("pHE_OrderChangeCurrency", data.AcKey, userId, companyCurrency, In("@cCurrency", data.Currency), In("@cCurrencyOld", data.OldCurrency), In("@cType", data.Type));
    }

    /// <summary>
    /// The key of the previous or next order of the document type, among those of the subject
    /// (buyer or receiver) when one is given.
    /// </summary>
    public string GetNeighbour(string acKey, string docType, bool isPrevious, string filterSubjectId = null)
    {
        var orders = DbEntitySet.Where(x => x.AcDocType == docType && (string.IsNullOrEmpty(filterSubjectId) || x.AcConsignee == filterSubjectId || x.AcReceiver == filterSubjectId));
        return isPrevious
            ? orders.Where(x => string.Compare(x.AcKey, acKey) < 0).OrderByDescending(o => o.AcKey).Select(s => s.AcKey).FirstOrDefault()
            : orders.Where(x => string.Compare(x.AcKey, acKey) > 0).OrderBy(o => o.AcKey).Select(s => s.AcKey).FirstOrDefault();
    }

    /// <summary>
    /// Orders whose date to valid date span meets the period, of the calendar's document types,
    /// departments and buyers, with a line of its workers or fixed assets; empty lists do not
    /// filter.
    /// </summary>
    public IQueryable<VHeOrder> GetOrdersByDate(DateTime dateFrom, DateTime dateTo, OrderCalendarRequest calendarRequest)
    {
        var docTypes = calendarRequest?.DocTypes ?? new List<string>();
        var departments = calendarRequest?.Departments ?? new List<string>();
        var customers = calendarRequest?.Customers ?? new List<string>();
        var workers = calendarRequest?.Workers ?? new List<string>();
        var assets = calendarRequest?.FixedAssets ?? new List<string>();
        return Context.VHeOrder.Include(i => i.THeOrderItem)
            .Where(x => x.AdDate <= dateTo && (x.AdDateValid ?? x.AdDate) >= dateFrom
                        && (docTypes.Count == 0 || docTypes.Contains(x.AcDocType))
                        && (departments.Count == 0 || departments.Contains(x.AcDept))
                        && (customers.Count == 0 || customers.Contains(x.AcConsignee))
                        && (workers.Count == 0 || x.THeOrderItem.Any(i => workers.Contains(i.AcWorker)))
                        && (assets.Count == 0 || x.THeOrderItem.Any(i => assets.Contains(i.AcFixedAsset))));
    }

    /// <summary>
    /// Moves the order in the calendar: buyer, document type, date and valid date where given; the
    /// caller saves (the line's times are changed by ITheOrderItemManager.UpdateCalendar).
    /// </summary>
    public void UpdateOrderCalendarData(OrderCalendarData calendarData, int userId)
    {
        var order = DbEntitySet.Single(x => x.AcKey == calendarData.AcKey);
        order.AcConsignee = string.IsNullOrEmpty(calendarData.Customer) ? order.AcConsignee : calendarData.Customer;
        order.AcDocType = string.IsNullOrEmpty(calendarData.DocType) ? order.AcDocType : calendarData.DocType;
        order.AdDate = calendarData.Date ?? order.AdDate;
        order.AdDateValid = calendarData.DateValid ?? order.AdDateValid;
        if (order.AdDate != null && order.AdDateValid != null)
        {
            order.AnDaysForValid = (order.AdDateValid.Value.Date - order.AdDate.Value.Date).Days;
        }
        order.AnUserChg = userId;
        order.AdTimeChg = DateTime.Now;
        DbEntitySet.Update(order);
    }

    public InvoiceProcedureResponse CancelOrder(LanreVex.WebApi.Contracts.InvoiceCancelData data, int userId)
    {
        var response = Run(Context, "pHE_OrderStorno", data.AcKey,
            In("@cKey", data.AcKey), In("@cCancelFromKey", data.CancelFromAcKey), In("@cDocType", data.DocType),
            In("@cCreateNewDoc", data.CreateNewDoc), In("@cDeleteConnections", data.DeleteConnections), In("@cCancelType", data.CancelType),
            In("@cPartialIdents", data.PartialIdents == null ? null : string.Join(";", data.PartialIdents.Select(s => $"{s.AnNo}:{s.Quantity}:{s.Price}"))),
            In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        response.DocType = data.DocType;
        return response;
    }

    public IQueryable<VHeOrder> GetFilteredForCancel(string acKey, string orderType)
    {
        return Context.VHeOrder.Where(x => x.AcDocTypeNavigation.AcType == orderType && (string.IsNullOrEmpty(acKey) || x.AcKeyView.Contains(acKey)))
            .OrderByDescending(o => o.AcKey).Take(TypeaheadHelper.MaxFilterTake);
    }

    /// <summary>
    /// The order of the document type for the buyer on the same day, if there is one.
    /// </summary>
    public VHeOrder CheckIfOrderExists(string docType, DateTime? date, string customer)
    {
        return Context.VHeOrder.Include(i => i.THeOrderItem)
            .FirstOrDefault(x => x.AcDocType == docType && x.AcConsignee == customer && (date == null || x.AdDate.Value.Date == date.Value.Date));
    }

    public THeOrder GetLastInsertedByDocType(string docType)
    {
        return DbEntitySet.Where(x => x.AcDocType == docType).OrderByDescending(o => o.AnQid).FirstOrDefault();
    }

    public void OrderChaPriceClass(ChangePriceClassRequest data, int userId, string companyCurrency)
    {
        Recalculate("pHE_OrderChaPriceClass", data.AcKey, userId, companyCurrency, In("@cType", data.Type), In("@cSubject", data.Subject),
            In("@cWarehouse", data.Warehouse), In("@cPriceRate", data.PriceRate), In("@cCurrency", data.Currency), In("@cRMAKup", data.RMAKup),
            In("@dDate", data.Date), In("@dDateInv", data.DateInv));
    }

    public MoveGetOutSumResponse RecalculateOrderPositions(RecalculateMovePositions data, int userId, string companyCurrency, string author)
    {
        return Recalculate("pHE_OrderRecalcItems", data.AcKey, userId, companyCurrency, In("@cWayOfSale", data.WayOfSale), In("@nFxRate", data.FxRate), In("@cAuthor", author ?? data.Author));
    }

    /// <summary>
    /// Whether the worker has an order line whose time overlaps the one asked for.
    /// </summary>
    public bool CheckIfWorkerInUse(InvoiceIdentInputCheckModel checkModel)
    {
        var start = checkModel.Date.Date + checkModel.StartTime;
        var end = start + checkModel.DurationTime;
        return !string.IsNullOrEmpty(checkModel.Worker)
               && Context.VHeOrderItem.Any(x => x.AcWorker == checkModel.Worker && x.AdStartTime < end && x.AdEndTime > start);
    }

    private MoveGetOutSumResponse Recalculate(string procedure, string acKey, int userId, string companyCurrency, params SqlParameter[] parameters)
    {
        var result = Run(Context, procedure, acKey, parameters.Concat(new[] { In("@cKey", acKey), In("@cOurCurrency", companyCurrency), In("@nUserId", userId) }).ToArray());
        if (result.Status != "T")
        {
            return new MoveGetOutSumResponse { Error = result.Error };
        }
        RecalculateHead(acKey);
        var order = DbEntitySet.AsNoTracking().Single(x => x.AcKey == acKey);
        return OrderGetOutSum(new MoveGetOutSumRequest { AcKey = acKey, DocType = order.AcDocType, Currency = companyCurrency, InvoiceCurrency = order.AcCurrency, RoundItem = order.AnRoundItem ?? 0, RoundValue = order.AnRoundValue ?? 0 }, userId);
    }
}
