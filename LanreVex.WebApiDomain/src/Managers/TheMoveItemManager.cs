using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static LanreVex.WebApiDomain.Managers.TheMoveManager;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// Document lines (tHE_MoveItem), keyed by acKey and anNo; pricing, stock and VAT of a line are
/// worked out by pHE_MoveItemUpdate, as pHE_OrderItemUpdate does for order lines.
/// </summary>
public class TheMoveItemManager : BaseManager<THeMoveItem>, ITheMoveItemManager
{
    public TheMoveItemManager(PantheonDbContext context) : base(context)
    {
    }

    public PagedResult<THeMoveItem> Get(PagedRequest data)
    {
        var filter = DbEntitySet.Where(x => string.IsNullOrEmpty(data.Keywords) || x.AcKey.Contains(data.Keywords) || x.AcIdent.Contains(data.Keywords) || x.AcName.Contains(data.Keywords))
            .Filter(data);
        return new PagedResult<THeMoveItem>
        {
            TotalItems = filter.Count(),
            Items = filter.Sort(data).Paginate(data)
        };
    }

    public IQueryable<THeMoveItem> GetByAcKey(string acKey)
    {
        return DbEntitySet.Include(i => i.AcVatCodeNavigation).Include(i => i.TheSetItemNavigation)
            .Where(x => x.AcKey == acKey).OrderBy(o => o.AnNo);
    }

    public List<MoveItemWithExcise> GetByAcKeyWithExcise(string acKey)
    {
        return SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent(ResourceName.GetMoveItemsWithExcise))
            .WithParameter("AcKey", acKey)
            .Execute<MoveItemWithExcise>().ToList();
    }

    public MoveItemWithExcise GetMoveItemWithExcise(string acKey, int anNo)
    {
        return SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent(ResourceName.GetMoveItemWithExcise))
            .WithParameter("AcKey", acKey)
            .WithParameter("AnNo", anNo)
            .Execute<MoveItemWithExcise>().FirstOrDefault();
    }

    public THeMoveItem GetById(string acKey, int anNo)
    {
        return DbEntitySet.Include(i => i.TheSetItemNavigation).SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
    }

    public IQueryable<THeMoveItem> GetFiltered(string search)
    {
        return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcIdent.Contains(search) || x.AcName.Contains(search))
            .OrderBy(o => o.AcIdent).Take(TypeaheadHelper.MaxFilterTake).AsNoTracking();
    }

    private int NextNo(string acKey)
    {
        return (DbEntitySet.Where(x => x.AcKey == acKey).Select(s => (int?)s.AnNo).Max() ?? 0) + 1;
    }

    /// <summary>
    /// Adds the line with the item's name, unit and VAT code; prices follow with UpdateInvoiceItem.
    /// </summary>
    public InvoiceItemCreateDataResponse AddInvoiceItem(InvoiceItemCreateData data)
    {
        var setItem = Context.THeSetItem.AsNoTracking().SingleOrDefault(x => x.AcIdent == data.Ident);
        if (setItem == null)
        {
            return new InvoiceItemCreateDataResponse { AcKey = data.AcKey, Ident = data.Ident, Status = "F", Error = $"No item {data.Ident}" };
        }
        var item = Create(new THeMoveItem
        {
            AcKey = data.AcKey,
            AnNo = data.AnNo > 0 ? data.AnNo : NextNo(data.AcKey),
            AcIdent = setItem.AcIdent,
            AcName = setItem.AcName,
            AcUm = setItem.AcUm,
            AcVatcode = setItem.AcVatcode,
            AnQty = data.Quantity,
            AcDept = data.Department,
            AcCostDrv = data.CostDrv
        });
        Context.SaveChanges();
        return new InvoiceItemCreateDataResponse
        {
            AcKey = item.AcKey,
            AnNo = item.AnNo,
            Ident = item.AcIdent,
            Department = item.AcDept,
            CostDrv = item.AcCostDrv,
            Quantity = item.AnQty,
            SetOfItemType = setItem.AcSetOfItem,
            Status = "T"
        };
    }

    public InvoiceItemRemoveDataResponse RemoveInvoiceItem(InvoiceItemRemoveData data)
    {
        var item = DbEntitySet.SingleOrDefault(x => x.AcKey == data.AcKey && x.AnNo == data.AnNo);
        if (item == null)
        {
            return new InvoiceItemRemoveDataResponse { AcKey = data.AcKey, AnNo = data.AnNo, Status = "F", Error = $"No line {data.AnNo} on {data.AcKey}" };
        }
        Remove(item);
        Context.SaveChanges();
        return new InvoiceItemRemoveDataResponse { AcKey = data.AcKey, AnNo = data.AnNo, Status = "T" };
    }

    /// <summary>
    /// Inserts (when the line does not exist yet) or updates the line through pHE_MoveItemUpdate;
    /// the status "78" from the procedure tells that the stock does not cover the quantity.
    /// </summary>
    public InvoiceItemUpdateDataResponse UpdateInvoiceItem(InvoiceItemUpdateData data, THeMove move, int userId, bool isCreate = false)
    {
        var isInsert = isCreate || !DbEntitySet.Any(x => x.AcKey == data.AcKey && x.AnNo == data.AnNo);
        if (isInsert && (data.AnNo <= 0 || DbEntitySet.Any(x => x.AcKey == data.AcKey && x.AnNo == data.AnNo)))
        {
            data.AnNo = NextNo(data.AcKey);
        }

        string status, error;
        using (var cmd = Procedure(Context, "pHE_MoveItemUpdate",
                   In("@ciIsInsertItem", isInsert ? "T" : "F"), In("@cKey", data.AcKey), In("@cDocType", move.AcDocType), In("@dDate", move.AdDate),
                   In("@cIssuer", move.AcIssuer), In("@cReceiver", move.AcReceiver), In("@cCurrency", move.AcCurrency), In("@cWayOfSale", move.AcWayOfSale),
                   In("@cAuthor", data.Author), In("@nUserId", userId), In("@nNo", data.AnNo), In("@cIdent", data.Ident), In("@cName", data.Name),
                   In("@nQty", data.Quantity), In("@nPackQty", data.PackQuantity), In("@cUM", data.MeasurementUnit), In("@nPrice", data.Price),
                   In("@nPriceCurrency", data.PriceCurrency), In("@nRebate", data.Rabate), In("@nRebate1", data.Rabate1), In("@nRebate2", data.Rabate2),
                   In("@nRebate3", data.Rabate3), In("@cVATCode", data.VATCode), In("@nVAT", data.VAT), In("@cVATCodeTr", data.VATCodeTR),
                   In("@cExemptFromVATSType", data.ExemptFromVATSType), In("@nTaxPrice", data.TaxPrice), In("@nBasisForTax", data.BasisForTax),
                   In("@nPriceForValue", data.PriceForValue), In("@nWSPrice", data.WSPrice), In("@nRTPrice", data.RTPrice), In("@nRetailPrice", data.RetailPrice),
                   In("@nSalePrice", data.SalePrice), In("@nDirectCost", data.DirectCost), In("@nDuty", data.Duty), In("@nWarehouseValue", data.WarehouseValue),
                   In("@nAllowedShortage", data.AllowedShortage), In("@nAllowedShortagePercent", data.AllowedShortagePercent), In("@nTurnoverQty", data.TurnoverQuantity),
                   In("@cDept", data.Department), In("@cCostDrv", data.CostDrv), In("@cNote", data.Note?.Trim()),
                   Out("@cError", SqlDbType.NVarChar, 1024), Out("@cStatus", SqlDbType.NVarChar, 2)))
        {
            cmd.ExecuteNonQuery();
            error = cmd.GetParameterData<string>("@cError");
            status = cmd.GetParameterData<string>("@cStatus") ?? (string.IsNullOrEmpty(error) ? "T" : "F");
        }

        var item = DbEntitySet.AsNoTracking().SingleOrDefault(x => x.AcKey == data.AcKey && x.AnNo == data.AnNo);
        var sums = DbEntitySet.AsNoTracking().Where(x => x.AcKey == data.AcKey);
        return new InvoiceItemUpdateDataResponse
        {
            AcKey = data.AcKey,
            AnNo = data.AnNo,
            Ident = item?.AcIdent ?? data.Ident,
            Name = item?.AcName ?? data.Name,
            MeasurementUnit = item?.AcUm,
            Quantity = item?.AnQty ?? data.Quantity,
            Price = (decimal)(item?.AnPrice ?? 0),
            TotalPrice = item?.AnPvvalue ?? 0,
            Rabate = (decimal)(item?.AnRebate ?? 0),
            Rabate1 = (decimal)(item?.AnRebate1 ?? 0),
            Rabate2 = (decimal)(item?.AnRebate2 ?? 0),
            Rabate3 = (decimal)(item?.AnRebate3 ?? 0),
            Duty = item?.AnDuty ?? 0,
            RtPrice = (decimal)(item?.AnRtprice ?? 0),
            SalePrice = item?.AnSalePrice ?? 0,
            Note = item?.AcNote,
            CostDrv = item?.AcCostDrv,
            Department = item?.AcDept,
            VatCode = item?.AcVatcode,
            Vat = item?.AnVat ?? 0,
            Status = status,
            Error = error,
            Sum = sums.Sum(s => s.AnPvvatbase ?? 0),
            SumVat = sums.Sum(s => s.AnPvvat ?? 0),
            SumDiscount = sums.Sum(s => s.AnPvdiscount ?? 0),
            SumWithVat = sums.Sum(s => s.AnPvforPay ?? 0),
            SumValue = sums.Sum(s => s.AnPvvalue)
        };
    }

    public IQueryable<VHeMoveItemChgPrice> GetPriceChangeDataByAcKey(string acKey)
    {
        return Context.VHeMoveItemChgPrice.Where(x => x.AcKey == acKey).OrderBy(o => o.AnNo);
    }

    public VHeMoveItemChgPrice GetPriceChangeItemById(string acKey, int anNo)
    {
        return Context.VHeMoveItemChgPrice.SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
    }

    public bool HasDupplicates(string acKey)
    {
        return DbEntitySet.Where(x => x.AcKey == acKey).GroupBy(g => g.AcIdent).Any(g => g.Count() > 1);
    }

    public VHeMoveItemIsSerialNo GetInventoryItemById(string acKey, int anNo)
    {
        return Context.VHeMoveItemIsSerialNo.Include(i => i.AcIdentNavigation).SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
    }

    public InventoryGetAllowedShortageRequest GetAllowedInventoryShortageValues(InventoryGetAllowedShortageRequest data)
    {
        using (var cmd = Procedure(Context, "pHE_InventoryGetAllowedShortage", In("@cIdent", data.Ident), In("@cWarehouse", data.Warehouse), In("@cFilter", data.Filter),
                   Out("@nAllowedShortagePercent", SqlDbType.Decimal), Out("@nTurnoverQty", SqlDbType.Decimal), Out("@nAllowedShortage", SqlDbType.Decimal)))
        {
            cmd.Parameters.Cast<SqlParameter>().Where(p => p.Direction == ParameterDirection.Output).ToList().ForEach(p => { p.Precision = 19; p.Scale = 4; });
            cmd.ExecuteNonQuery();
            data.IdentAllowedShortagePercent = cmd.GetParameterData<decimal>("@nAllowedShortagePercent");
            data.AllowedShortageTurnoverQty = cmd.GetParameterData<decimal>("@nTurnoverQty");
            data.AllowedShortage = cmd.GetParameterData<decimal>("@nAllowedShortage");
        }
        return data;
    }

    public IQueryable<THeMoveItem> GetIssuedBillsDetailed(IssuedBillsDetailedRequest data)
    {
        var items = DbEntitySet.Include(i => i.AcKeyNavigation)
            .Where(x => (string.IsNullOrEmpty(data.DocType) || x.AcKeyNavigation.AcDocType == data.DocType)
                        && (string.IsNullOrEmpty(data.SubjectId) || x.AcKeyNavigation.AcReceiver == data.SubjectId)
                        && (string.IsNullOrEmpty(data.ProductId) || x.AcIdent == data.ProductId));
        return InvoiceFilterHelper.ItemsDateFilter(items, data);
    }

    public InvoiceItemCreateDataResponse MoveItemNewPoz(TransferItemCreateData data, int userId)
    {
        using (var cmd = Procedure(Context, "pHE_MoveItemNewPoz", In("@cKey", data.AcKey), In("@cIdent", data.Ident), In("@nQty", data.Quantity),
                   In("@nDept", data.Dept), In("@dDate", data.Date), In("@nUserId", userId), ProcedureHelper.CreateParameter("@nNo", SqlDbType.Int, null, data.AnNo, ParameterDirection.InputOutput),
                   Out("@cError", SqlDbType.NVarChar, 1024), Out("@cStatus", SqlDbType.NVarChar, 2)))
        {
            cmd.ExecuteNonQuery();
            var error = cmd.GetParameterData<string>("@cError");
            return new InvoiceItemCreateDataResponse
            {
                AcKey = data.AcKey,
                AnNo = cmd.GetParameterData<int>("@nNo"),
                Ident = data.Ident,
                Quantity = data.Quantity,
                Error = error,
                Status = cmd.GetParameterData<string>("@cStatus") ?? (string.IsNullOrEmpty(error) ? "T" : "F")
            };
        }
    }

    public THeMoveItem GetByAcKeyVatCalcReceiver(string acKey)
    {
        return DbEntitySet.Include(i => i.AcVatCodeNavigation)
            .Where(x => x.AcKey == acKey && x.AcVatCodeNavigation != null && x.AcVatCodeNavigation.AcVatcalcReceiver == "T")
            .OrderBy(o => o.AcIdent).FirstOrDefault();
    }

    public THeMoveItem GetByAcKeyVatTrCalcReceiver(string acKey)
    {
        return DbEntitySet.Where(x => x.AcKey == acKey && Context.THeSetTax.Any(t => t.AcVatcode == x.AcVatcodeTr && t.AcVatcalcReceiver == "T"))
            .OrderBy(o => o.AcIdent).FirstOrDefault();
    }

    /// <summary>
    /// The lines of a document that can still be cancelled, as the MoveItemCancel script leaves
    /// them in #lHE_MoveItemStorno; the same way TheOrderItemManager lists order lines.
    /// </summary>
    public List<PaMoveItem> GetCancelInvoiceIdents(string acKey)
    {
        var itemData = new List<PaMoveItem>();
        var conn = Context.Database.GetDbConnection();
        var script = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MoveItemStorno");
        StockProceduresHelper.ExecuteSqlQueryScript(conn, script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty));

        SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent(ResourceName.MoveItemCancel))
            .WithParameter("AcKey", acKey)
            .Execute<TotalItemsResult>();

        using (DbCommand cmd = conn.CreateCommand())
        {
            cmd.CommandText = "select * from #lHE_MoveItemStorno where acKey = @acKey";
            cmd.Parameters.Add(In("@acKey", acKey));
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();

            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    itemData.Add(new PaMoveItem
                    {
                        AcKey = reader.GetReaderData<string>("acKey"),
                        AnNo = reader.GetReaderData<int>("anNo"),
                        Ident = reader.GetReaderData<string>("acIdent"),
                        Name = reader.GetReaderData<string>("acName"),
                        Quantity = reader.GetReaderData<decimal>("anQty"),
                        Price = (decimal)reader.GetReaderData<double>("anPrice"),
                        SetItemRTPrice = reader.GetReaderData<decimal>("anRTPrice")
                    });
                }
            }
        }
        conn.Close();
        return itemData;
    }

    public void DuplicateItems(string acKeyFrom, string acKeyTo, int userId)
    {
        var no = NextNo(acKeyTo);
        foreach (var item in DbEntitySet.AsNoTracking().Where(x => x.AcKey == acKeyFrom).OrderBy(o => o.AnNo).ToList())
        {
            item.AcKey = acKeyTo;
            item.AnNo = no++;
            item.AnQid = 0;
            item.AcKeyNavigation = null;
            item.TheSetItemNavigation = null;
            item.AcVatCodeNavigation = null;
            Create(item);
        }
        Context.SaveChanges();
    }

    public void MoveItemChgWayOfSale(string acKey, string type, string wayOfSale, int userId)
    {
        using (var cmd = Procedure(Context, "pHE_MoveItemChgWayOfSale", In("@cKey", acKey), In("@cType", type), In("@cWayOfSale", wayOfSale), In("@nUserId", userId)))
        {
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Rebates in percent apply one after another: 10, 10 and 0 give 19.
    /// </summary>
    public double MoveItemGetRebate(double r1, double r2, double r3)
    {
        return (1 - (1 - r1 / 100) * (1 - r2 / 100) * (1 - r3 / 100)) * 100;
    }

    public List<GetItemCompGds> GetItemCompGds(string acKey, int anNo)
    {
        var rows = new List<GetItemCompGds>();
        using (var cmd = Procedure(Context, "pHE_MoveItemGetCompGds", In("@cKey", acKey), In("@nNo", anNo)))
        using (var reader = cmd.ExecuteReader())
        {
            while (reader.Read())
            {
                rows.Add(new GetItemCompGds
                {
                    DocType = reader.GetReaderData<string>("acDocType"),
                    AcKey = reader.GetReaderData<string>("acKey"),
                    AnNo = reader.GetReaderData<int>("anNo"),
                    Ident = reader.GetReaderData<string>("acIdent"),
                    Warehouse = reader.GetReaderData<string>("acWarehouse"),
                    Receiver = reader.GetReaderData<string>("acReceiver"),
                    Qty = reader.GetReaderData<decimal>("anQty"),
                    PackQty = reader.GetReaderData<decimal>("anPackQty"),
                    QtyTemp = reader.GetReaderData<decimal>("anQtyTemp")
                });
            }
        }
        return rows;
    }

    public void UpdateItemCompGdsQty(GetItemCompGds data, int userId, string deleteSerial = "F")
    {
        using (var cmd = Procedure(Context, "pHE_MoveItemUpdateCompGdsQty", In("@cDocType", data.DocType), In("@cKey", data.AcKey), In("@nNo", data.AnNo),
                   In("@cIdent", data.Ident), In("@cWarehouse", data.Warehouse), In("@cReceiver", data.Receiver), In("@nQty", data.Qty),
                   In("@nPackQty", data.PackQty), In("@cDeleteSerial", deleteSerial), In("@nUserId", userId)))
        {
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The subject's own GTIN code of the item comes first; else the one kept without a subject.
    /// </summary>
    public string MoveItemGetGtin(string ident, string subject)
    {
        return Context.Database.SqlQueryRaw<string>(
                "SELECT TOP 1 acCode AS Value FROM tHE_SetItemExtItemSubj WHERE acIdent = @ident AND acIsGTIN = 'T' AND (acSubject = @subject OR ISNULL(acSubject, '') = '') ORDER BY CASE WHEN acSubject = @subject THEN 0 ELSE 1 END",
                In("@ident", ident), In("@subject", subject))
            .AsEnumerable()
            .FirstOrDefault();
    }

    public List<THeMoveItem> GetReceivedInvoiceItemsByCostDrv(string costDrv)
    {
        return DbEntitySet.Include(i => i.AcKeyNavigation).ThenInclude(m => m.AcIssuerNavigation)
            .Include(i => i.AcKeyNavigation).ThenInclude(m => m.AcVerifyStatusNavigation)
            .Where(x => x.AcCostDrv == costDrv && x.AcKeyNavigation.AcDocTypeNavigation.AcType == Enums.DocTypeAcType.Reciepts)
            .ToList();
    }
}
