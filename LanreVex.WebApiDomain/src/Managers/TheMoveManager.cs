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
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using static SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// Document headers (tHE_Move): reads go through the EF model, the steps that move stock, post or
/// fiscalise run the pHE_Move... procedures, as the order and serial-number managers do.
/// </summary>
public partial class TheMoveManager : BaseManager<THeMove>, ITheMoveManager
{
    public TheMoveManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<THeMove> Get()
    {
        return DbEntitySet.Include(i => i.AcReceiverNavigation).Include(i => i.AcIssuerNavigation);
    }

    public IQueryable<THeMove> Get(PaMoveListRequest data)
    {
        return List(data, x => true);
    }

    /// <summary>
    /// The list of a document kind: the request's type, currency, words, period and column filter,
    /// in the request's order; LastTen keeps the ten last inserted.
    /// </summary>
    private IQueryable<THeMove> List(PaMoveListRequest data, Expression<Func<THeMove, bool>> kind)
    {
        var moves = Get().Where(kind).Where(x => (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType)
                                     && (string.IsNullOrEmpty(data.Currency) || x.AcCurrency == data.Currency)
                                     && (string.IsNullOrEmpty(data.Keywords) || x.AcKeyView.Contains(data.Keywords) || x.AcReceiver.Contains(data.Keywords) || x.AcIssuer.Contains(data.Keywords)));
        moves = InvoiceFilterHelper.DateFilter(moves, data).Filter(data);
        return data.WholesaleFilterType == InvoiceFilterType.LastTen.ToString()
            ? moves.OrderByDescending(o => o.AdTimeIns).Take(10)
            : moves.Sort(data);
    }

    public IQueryable<THeMove> GetByListAcKeys(List<string> acKeys)
    {
        return DbEntitySet.Where(x => acKeys.Contains(x.AcKey));
    }

    public IQueryable<THeMove> GetFiltered(string search)
    {
        return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcKey.Contains(search) || x.AcKeyView.Contains(search))
            .OrderByDescending(o => o.AcKey).Take(TypeaheadHelper.MaxFilterTake).AsNoTracking();
    }

    public THeMove GetById(string acKey)
    {
        return DbEntitySet
            .Include(i => i.AcDocTypeNavigation)
            .Include(i => i.AcReceiverNavigation)
            .Include(i => i.AcIssuerNavigation)
            .Include(i => i.AcPrsn3Navigation)
            .Include(i => i.THeMoveItem)
            .Include(i => i.THeMoveCash)
            .Include(i => i.THeMoveFiscalisation)
            .SingleOrDefault(x => x.AcKey == acKey);
    }

    public THeMove GetLastByDocType(string docType)
    {
        return GetLastByDocType1(docType).FirstOrDefault();
    }

    public IQueryable<THeMove> GetLastByDocType1(string docType)
    {
        return DbEntitySet.Where(x => x.AcDocType == docType).OrderByDescending(o => o.AcKey).Take(1);
    }

    public THeMove GetLastInsertedByDocType(string docType)
    {
        return DbEntitySet.Where(x => x.AcDocType == docType).OrderByDescending(o => o.AnQid).FirstOrDefault();
    }

    public bool CheckFiscalSalesBookExists(string fiscSalesBookDocNo)
    {
        return !string.IsNullOrEmpty(fiscSalesBookDocNo) && DbEntitySet.Any(x => x.AcFiscSalesBookDocNo == fiscSalesBookDocNo);
    }

    /// <summary>
    /// Creates the header under a new key of the document type; the header values are written by
    /// UpdateInvoice, which the callers run right after.
    /// </summary>
    public InvoiceProcedureResponse CreateInvoice(InvoiceCreateData data)
    {
        try
        {
            var date = data.Date ?? DateTime.Today;
            var docType = Context.VPaSetDocType.SingleOrDefault(x => x.AcDocType == data.DocType);
            var acKey = MoveGetNewKey(data.DocType, date);
            var move = new THeMove
            {
                AcKey = acKey,
                AcKeyView = GeAcKeysView(new[] { acKey }).FirstOrDefault()?.AcKeyView,
                AcDocType = data.DocType,
                AdDate = date,
                AdDateInv = data.InvoiceDate ?? date,
                AdDateVat = data.TaxDate ?? date,
                AdDateDue = data.DateDue ?? date.AddDays(data.Days),
                AnDaysForPayment = data.Days,
                AcIssuer = string.IsNullOrEmpty(data.Issuer) ? docType?.AcIssuer : data.Issuer,
                AcReceiver = string.IsNullOrEmpty(data.Receiver) ? docType?.AcReceiver : data.Receiver,
                AcPrsn3 = data.ThirdParty,
                AcDept = string.IsNullOrEmpty(data.Department) ? docType?.AcDept : data.Department,
                AcWayOfSale = data.WayOfSale,
                AcPayMethod = data.PaymentMethod,
                AcCurrency = data.Currency,
                AnFxrate = data.FxRate ?? 1,
                AnClerk = data.ClerkId,
                AcFiscSalesBookDocNo = data.FiscSalesBookDocNo,
                AcFiscSalesBookSerNo = data.FiscSalesBookSerNo,
                AcFiscSalesBookSetNo = data.FiscSalesBookSetNo,
                AcProtocol = data.Protocol,
                AcNote = data.Note,
                AdTimeIns = DateTime.Now,
                AnUserIns = data.ClerkId
            };
            Create(move);
            Context.SaveChanges();
            return new InvoiceProcedureResponse { AcKey = acKey, DocType = data.DocType, Status = "T", Protocol = move.AcProtocol };
        }
        catch (Exception ex)
        {
            return new InvoiceProcedureResponse { DocType = data.DocType, Status = "F", Error = ex.Message };
        }
    }

    public InvoiceProcedureResponse RemoveInvoice(string acKey)
    {
        return Run("pHE_MoveDelete", acKey, In("@cKey", acKey));
    }

    public InvoiceProcedureResponse UpdateInvoice(InvoiceUpdateData data, int clerkId)
    {
        var move = DbEntitySet.SingleOrDefault(x => x.AcKey == data.AcKey);
        if (move == null)
        {
            return new InvoiceProcedureResponse { AcKey = data.AcKey, DocType = data.DocType, Status = "F", Error = $"No document {data.AcKey}" };
        }

        move.AdDate = data.Date ?? move.AdDate;
        move.AdDateInv = data.InvoiceDate ?? move.AdDateInv;
        move.AdDateVat = data.TaxDate ?? move.AdDateVat;
        move.AdDateDue = data.DateDue ?? move.AdDateDue;
        move.AdAdvancePayment = data.AdvancePaymentDate ?? move.AdAdvancePayment;
        move.AnDaysForPayment = data.Days;
        move.AcReceiver = data.Receiver ?? move.AcReceiver;
        move.AcIssuer = data.Issuer ?? move.AcIssuer;
        move.AcPrsn3 = data.ThirdParty;
        move.AcDept = data.Department ?? move.AcDept;
        move.AcWayOfSale = data.WayOfSale ?? move.AcWayOfSale;
        move.AcPayMethod = data.PaymentMethod ?? move.AcPayMethod;
        move.AcCurrency = data.Currency ?? move.AcCurrency;
        move.AnFxrate = data.FxRate ?? move.AnFxrate;
        move.AnClerk = data.ClerkId ?? move.AnClerk;
        move.AcDoc1 = data.Order;
        move.AdDateDoc1 = data.OrderDate;
        move.AcDoc2 = data.OrderForm;
        move.AdDateDoc2 = data.OrderFormDate;
        move.AcStatement = data.Statement;
        move.AcDelivery = data.DeliveryType;
        move.AcRefNo1 = data.RefNumber;
        move.AcRefNo2 = data.RefCode;
        move.AcFiscSalesBookDocNo = data.FiscSalesBookDocNo;
        move.AcFiscSalesBookSerNo = data.FiscSalesBookSerNo;
        move.AcFiscSalesBookSetNo = data.FiscSalesBookSetNo;
        move.AcCorrType = data.CorrType;
        move.AcBuyerCostCenterId = data.BuyerCostCenterId;
        move.AnBuyerCostCenterIdDef = data.BuyerCostCenterIdDef;
        move.AnBuyerIdDef = data.BuyerIdDef;
        move.AcBuyerID = data.BuyerID;
        move.AcSpecPayment = data.SpecPayment;
        move.AcProtocol = data.Protocol ?? move.AcProtocol;
        move.AcNote = data.Note;
        if (data.UpdateNoteClerk)
        {
            move.AnNoteClerk = clerkId;
        }
        move.AnUserChg = clerkId;
        move.AdTimeChg = DateTime.Now;
        Context.SaveChanges();

        return new InvoiceProcedureResponse { AcKey = move.AcKey, DocType = move.AcDocType, Status = "T", Protocol = move.AcProtocol };
    }

    public THeMove GetInvoice(string ackey)
    {
        return DbEntitySet
            .Include(i => i.AcReceiverNavigation)
            .Include(i => i.AcIssuerNavigation)
            .Include(i => i.THeMoveCash)
            .Include(i => i.THeMoveFiscalisation)
            .Include(i => i.THeMoveItem).ThenInclude(t => t.AcVatCodeNavigation)
            .Include(i => i.THeMoveItem).ThenInclude(t => t.TheSetItemNavigation)
            .AsNoTracking()
            .SingleOrDefault(x => x.AcKey == ackey);
    }

    public THeMove Reload(THeMove move)
    {
        Context.Entry(move).Reload();
        return move;
    }

    public IQueryable<THeMove> GetMovesForDocType(string docType)
    {
        return DbEntitySet.Where(x => x.AcDocType == docType).OrderByDescending(o => o.AcKey);
    }

    public IQueryable<THeMove> GetFilteredMovesForDocType(string docType, string search)
    {
        return GetMovesForDocType(docType).Where(x => string.IsNullOrEmpty(search) || x.AcKeyView.Contains(search) || x.AcReceiver.Contains(search))
            .Take(TypeaheadHelper.MaxFilterTake);
    }

    public IQueryable<THeMove> GetIssuedBills(IssuedBillsRequest data)
    {
        return List(data, x => (string.IsNullOrEmpty(data.SubjectId) || x.AcReceiver == data.SubjectId)
                               && (string.IsNullOrEmpty(data.Warehouse) || x.AcIssuer == data.Warehouse)
                               && (data.Clerk == null || x.AnClerk == data.Clerk)
                               && (data.DateTaxFrom == null || x.AdDateVat >= data.DateTaxFrom)
                               && (data.DateTaxTo == null || x.AdDateVat <= data.DateTaxTo)
                               && (data.IsFiscalized == null || (x.THeMoveFiscalisation != null && x.THeMoveFiscalisation.AcJir != null) == data.IsFiscalized));
    }

    private IQueryable<THeMoveItem> IssuedItems(PaMoveListRequest data, string filter = null)
    {
        var items = Context.THeMoveItem.Where(x => string.IsNullOrEmpty(data.DocType) || x.AcKeyNavigation.AcDocType == data.DocType);
        return InvoiceFilterHelper.ItemsDateFilter(items, new IssuedBillsDetailedRequest { IssuedBillsFilter = filter ?? data.WholesaleFilterType, DateFrom = data.DateFrom, DateTo = data.DateTo });
    }

    private static PagedResultIssuedBills<T> Page<T>(List<T> rows, PaMoveListRequest data, decimal sum, decimal vat)
    {
        return new PagedResultIssuedBills<T>
        {
            TotalItems = rows.Count,
            Items = data.TakeAll ? rows : rows.Skip(data.Start).Take(data.Length).ToList(),
            SumAmount = sum,
            SumVat = vat,
            SumAmountWithVat = sum + vat
        };
    }

    public PagedResultIssuedBills<IssuedBillsByItemsResponse> GetIssuedBillsByItems(IssuedBillsDetailedRequest data)
    {
        var rows = IssuedItems(data, data.IssuedBillsFilter).Where(x => string.IsNullOrEmpty(data.ProductId) || x.AcIdent == data.ProductId)
            .GroupBy(g => new { g.AcIdent, g.AcName, g.AcUm })
            .Select(s => new IssuedBillsByItemsResponse
            {
                Ident = s.Key.AcIdent,
                Name = s.Key.AcName,
                MeasUnit = s.Key.AcUm,
                Quantity = s.Sum(q => q.AnQty),
                TotalPrice = s.Sum(q => q.AnPvvatbase ?? 0),
                TotalVAT = s.Sum(q => q.AnPvvat ?? 0),
                TotalPriceWithVAT = s.Sum(q => q.AnPvforPay ?? 0)
            }).OrderBy(o => o.Ident).ToList();
        return Page(rows, data, rows.Sum(s => s.TotalPrice), rows.Sum(s => s.TotalVAT));
    }

    public PagedResultIssuedBills<IssuedBillsByCategoryResponse> GetIssuedBillsByCategory(IssuedBillsByCategoryRequest data)
    {
        var rows = IssuedItems(data).Where(x => string.IsNullOrEmpty(data.CategoryId) || x.TheSetItemNavigation.AcClassif == data.CategoryId)
            .GroupBy(g => new { g.TheSetItemNavigation.AcClassif, g.TheSetItemNavigation.AcSetOfItem })
            .Select(s => new IssuedBillsByCategoryResponse
            {
                Category = s.Key.AcClassif,
                Type = s.Key.AcSetOfItem,
                Quantity = s.Sum(q => q.AnQty),
                TotalPrice = s.Sum(q => q.AnPvvatbase ?? 0),
                TotalVAT = s.Sum(q => q.AnPvvat ?? 0),
                TotalPriceWithVAT = s.Sum(q => q.AnPvforPay ?? 0)
            }).OrderBy(o => o.Category).ToList();
        return Page(rows, data, rows.Sum(s => s.TotalPrice), rows.Sum(s => s.TotalVAT));
    }

    public PagedResultIssuedBills<IssuedBillsByClerkResponse> GetIssuedBillsByClerk(IssuedBillsByClerkRequest data)
    {
        var rows = IssuedItems(data).Where(x => data.ClerkId == null || x.AcKeyNavigation.AnClerk == data.ClerkId)
            .GroupBy(g => g.AcKeyNavigation.AnClerkNavigation.AcUserId)
            .Select(s => new IssuedBillsByClerkResponse
            {
                ClerkName = s.Key,
                Quantity = s.Sum(q => q.AnQty),
                TotalPrice = s.Sum(q => q.AnPvvatbase ?? 0),
                TotalVAT = s.Sum(q => q.AnPvvat ?? 0),
                TotalPriceWithVAT = s.Sum(q => q.AnPvforPay ?? 0)
            }).OrderBy(o => o.ClerkName).ToList();
        return Page(rows, data, rows.Sum(s => s.TotalPrice), rows.Sum(s => s.TotalVAT));
    }

    public PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse> GetIssuedBillsByMethodType(IssuedBillsByPaymentMethodRequest data)
    {
        var method = data.PaymentMethodId?.ToString();
        var rows = InvoiceFilterHelper.DateFilter(DbEntitySet.Where(x => string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType), data)
            .SelectMany(s => s.THeMoveCash).Where(x => method == null || x.AcPayMethod == method)
            .GroupBy(g => g.AcPayMethod)
            .Select(s => new IssuedBillsByPaymentMethodResponse
            {
                PaymentMethod = s.Key,
                Quantity = s.Count(),
                ValueWithVAT = s.Sum(q => q.AnAmount),
                ValueWithoutTax = s.Sum(q => q.AnForPayBase)
            }).OrderBy(o => o.PaymentMethod).ToList();
        rows.ForEach(r => r.TotalVAT = r.ValueWithVAT - r.ValueWithoutTax);
        return Page(rows, data, rows.Sum(s => s.ValueWithoutTax), rows.Sum(s => s.TotalVAT));
    }

    public bool PrintInvoice(string acKey, int userId)
    {
        Context.THeMoveFiscalPrints.Add(new THeMoveFiscalPrints { AcKey = acKey, AnUserId = userId, AdTime = DateTime.Now });
        var move = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
        if (move != null && move.AdDateTimePrint == null)
        {
            move.AdDateTimePrint = DateTime.Now;
        }
        return Context.SaveChanges() > 0;
    }

    /// <summary>
    /// Replaces the document's payments with the listed ones; a refund takes the refund payment
    /// method when one is given. Returns the ids of the new payment rows.
    /// </summary>
    public List<string> CreateInvoicePaymentPos(string acKey, string currency, List<PaInvoicePaymentMethodData> paymentMethods, string payMethodRefund)
    {
        var move = DbEntitySet.Single(x => x.AcKey == acKey);
        Context.THeMoveCash.RemoveRange(Context.THeMoveCash.Where(x => x.AcKey == acKey));
        var no = 0;
        var created = paymentMethods.Where(x => x.Amount != 0).Select(method => new THeMoveCash
        {
            AcKey = acKey,
            AnNo = ++no,
            AcPayMethod = method.IsRefund && !string.IsNullOrEmpty(payMethodRefund) ? payMethodRefund : method.AcPayMethod,
            AcName = method.Name,
            AcCurrency = method.Currency ?? currency,
            AnAmount = method.Amount,
            AnAmountCurr = method.AmountCurr,
            AcIsRefund = method.IsRefund ? "T" : "F",
            AnMoveQid = move.AnQid,
            AdTimeIns = DateTime.Now,
            AnUserIns = move.AnUserChg ?? move.AnUserIns
        }).ToList();
        Context.THeMoveCash.AddRange(created);
        Context.SaveChanges();
        return created.Select(s => s.AnQid.ToString()).ToList();
    }

    public IQueryable<THeMove> GetIssuedBillsChronologicallyByCopiesWithFiscNum(IssuedBillsDetailedRequest data)
    {
        var moves = DbEntitySet.Include(i => i.THeMoveFiscalisation)
            .Where(x => (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType)
                        && (string.IsNullOrEmpty(data.SubjectId) || x.AcReceiver == data.SubjectId)
                        && x.THeMoveFiscalisation != null);
        return InvoiceFilterHelper.ChronologicallyByCopiesDateFilter(moves, data).OrderBy(o => o.THeMoveFiscalisation.AnFiscalNumber);
    }

    public MoveStats GetIssuedBillsChronologicallyByCopiesWithFiscNumStats(IssuedBillsDetailedRequest data)
    {
        var moves = GetIssuedBillsChronologicallyByCopiesWithFiscNum(data);
        return new MoveStats
        {
            SumAmount = moves.Sum(s => s.AnValue),
            SumVat = moves.Sum(s => s.AnVat),
            SumAmountWithVat = moves.Sum(s => s.AnForPay)
        };
    }

    public PagedResultIssuedBills<UnconfirmedIssuedBills> GetUnconfirmedIssuedBills(PaMoveListRequest data)
    {
        var rows = Context.THeMoveFiscalisation
            .Where(x => (x.AcJir == null || x.AcJir == "") && (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType))
            .Select(s => new UnconfirmedIssuedBills
            {
                AcKey = s.AcKey,
                Price = s.AcKeyNavigation.AnValue,
                PriceWithVat = s.AcKeyNavigation.AnForPay,
                WorkPlace = s.AcWorkPlace,
                FiscalDevice = s.AcFiscalDevice,
                FiscalNum = s.AnFiscalNumber,
                FiscalDate = s.AdFiscalDate,
                PaymentMethod = s.AcKeyNavigation.AcPayMethod,
                ErrorDescription = s.AcError
            }).ToList();
        rows = InvoiceFilterHelper.UnconfirmedBillsDateFilter(rows, data);
        return Page(rows, data, rows.Sum(s => s.Price), rows.Sum(s => s.PriceWithVat - s.Price));
    }

    public IQueryable<THeMove> GetUnconfirmedInvoicesForFiscalization()
    {
        return DbEntitySet.Include(i => i.THeMoveFiscalisation)
            .Where(x => x.THeMoveFiscalisation != null && (x.THeMoveFiscalisation.AcJir == null || x.THeMoveFiscalisation.AcJir == ""));
    }

    public IQueryable<THeMove> GetReceivedBills(PaMoveListRequest data)
    {
        return List(data, x => x.AcDocTypeNavigation.AcType == DocTypeAcType.Reciepts);
    }

    public IQueryable<THeMove> GetPriceChangeList(PaMoveListRequest data)
    {
        return Get(data);
    }

    public IQueryable<THeMove> GetTransfers(PaMoveListRequest data)
    {
        return List(data, x => x.AcDocTypeNavigation.AcIsInternalMovmnt == "T");
    }

    public IQueryable<THeMove> GetAdvancePayments(PaMoveListRequest data)
    {
        return List(data, x => x.AcDocTypeNavigation.AcTypeOfDoc == TypeOfDoc.AdvancePayment);
    }

    /// <summary>
    /// Gives the document the first status of its type that counts as verified; the caller saves.
    /// </summary>
    public void Approve(string acKey)
    {
        var move = DbEntitySet.Single(x => x.AcKey == acKey);
        move.AcVerifyStatus = Context.Set<TPaSetDocTypeStat>().Where(x => x.AcDocType == move.AcDocType && x.AcVerified == "T")
            .OrderBy(o => o.AcStatus).Select(s => s.AcStatus).FirstOrDefault() ?? move.AcVerifyStatus;
    }

    public bool CheckIfLastDoc(string acKey, string type)
    {
        return GetLastByDocType(type)?.AcKey == acKey;
    }

    public IQueryable<THeMove> GetFilteredForCancel(string acKey, string moveType)
    {
        return DbEntitySet.Where(x => x.AcDocTypeNavigation.AcType == moveType && x.AcStornoType == null
                                      && (string.IsNullOrEmpty(acKey) || x.AcKeyView.Contains(acKey)))
            .OrderByDescending(o => o.AcKey).Take(TypeaheadHelper.MaxFilterTake);
    }

    public string GetNeighbour(string acKey, string docType, bool isPrevious)
    {
        var moves = DbEntitySet.Where(x => x.AcDocType == docType);
        return isPrevious
            ? moves.Where(x => string.Compare(x.AcKey, acKey) < 0).OrderByDescending(o => o.AcKey).Select(s => s.AcKey).FirstOrDefault()
            : moves.Where(x => string.Compare(x.AcKey, acKey) > 0).OrderBy(o => o.AcKey).Select(s => s.AcKey).FirstOrDefault();
    }

    public PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscUnfiscalizedList(PaMoveListRequest data, Code loc)
    {
        var moves = InvoiceFilterHelper.DateFilter(DbEntitySet, data)
            .Where(x => x.AcFiscExclude != "T" && (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType)
                        && (x.THeMoveFiscalisation == null || x.THeMoveFiscalisation.AcJir == null || x.THeMoveFiscalisation.AcJir == ""));
        return Unfiscalized(moves, data);
    }

    public PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscalTipsOverview(PaMoveListRequest data)
    {
        var moves = InvoiceFilterHelper.DateFilter(DbEntitySet, data).Where(x => x.THeMoveCash.Any(c => c.AbTip));
        return Unfiscalized(moves, data);
    }

    private static PagedResultIssuedBills<FiscUnfiscalizedInvoice> Unfiscalized(IQueryable<THeMove> moves, PaMoveListRequest data)
    {
        var rows = moves.OrderByDescending(o => o.AdTimeIns).Select(s => new FiscUnfiscalizedInvoice
        {
            AcKey = s.AcKey,
            FiscTypeDesc = s.AcFiscStatus,
            ForPay = s.AnForPay,
            Value = s.AnValue,
            PaymentMethod = s.AcPayMethod,
            WorkPlace = s.THeMoveFiscalisation.AcWorkPlace,
            FiscalDevice = s.THeMoveFiscalisation.AcFiscalDevice,
            FiscalNumber = s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AnFiscalNumber : 0,
            FiscalDate = s.THeMoveFiscalisation.AdFiscalDate,
            DateTimePrint = s.AdDateTimePrint,
            Error = s.THeMoveFiscalisation.AcError
        }).ToList();
        return Page(rows, data, rows.Sum(s => s.Value), rows.Sum(s => s.ForPay - s.Value));
    }

    public PagedResultIssuedBills<FiscalFixDocument> GetFiscalFixDocumentOverview(PaMoveListRequest data)
    {
        var rows = InvoiceFilterHelper.DateFilter(DbEntitySet, data)
            .Where(x => x.THeMoveFiscalisation != null && x.THeMoveFiscalisation.AcError != null && x.THeMoveFiscalisation.AcError != "")
            .OrderByDescending(o => o.AdTimeIns)
            .Select(s => new FiscalFixDocument
            {
                AcKey = s.AcKey,
                Attempt = s.THeMoveFiscalisation.AnFiscVersion,
                TimeIns = s.AdTimeIns,
                FiscalDate = s.THeMoveFiscalisation.AdFiscalDate,
                Error = s.THeMoveFiscalisation.AcError
            }).ToList();
        return Page(rows, data, 0, 0);
    }

    public List<VHeMove> GetAvailableMoveConnections(GetAvailableMoveConnections model)
    {
        var sql = SqlResourceHelper.GetResourceContent(model.MoveType == "P" ? ResourceName.GetAvailableReceivedBillsConnections : ResourceName.GetAvailableWholesaleConnections);
        return SpCall.WithContext(Context).WithSql(sql)
            .WithParameter("AcKey", model.AcKey)
            .WithParameter("SubjectId", model.SubjectId)
            .WithParameter("ThirdPartyId", model.ThirdPartyId)
            .WithParameter("DateFrom", model.DateFrom)
            .WithParameter("DateTo", model.DateTo)
            .Execute<VHeMove>().ToList();
    }

    public MovePostingResponseModel MovePosting(string moveKey)
    {
        return Posting(ResourceName.ReceivedBillsMovePosting, moveKey);
    }

    public MovePostingResponseModel MoveIssuedPosting(string moveKey)
    {
        return Posting(ResourceName.ReceivedBillsMoveIssuedPosting, moveKey);
    }

    private MovePostingResponseModel Posting(string resource, string moveKey)
    {
        var errors = SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent(resource))
            .WithParameter("AcKey", moveKey)
            .Execute<MovePostingResult>()
            .Where(x => !string.IsNullOrEmpty(x.AcError))
            .Select(s => new MovePostingErrorResponseModel { Ident = s.AcIdent, Error = s.AcError }).ToList();
        var move = DbEntitySet.AsNoTracking().SingleOrDefault(x => x.AcKey == moveKey);
        return new MovePostingResponseModel
        {
            AcKey = moveKey,
            AcKeyView = move?.AcKeyView,
            IsNonConfirmed = move == null || !Context.Set<TPaSetDocTypeStat>().Any(x => x.AcDocType == move.AcDocType && x.AcStatus == move.AcVerifyStatus && x.AcVerified == "T"),
            IsSuccess = errors.Count == 0,
            HasErrors = errors.Count > 0,
            Errors = errors
        };
    }

    public StatusResponse GetMoveStatus(string moveKey)
    {
        var status = SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent(ResourceName.ReceivedBillsGetMoveStatus))
            .WithParameter("AcKey", moveKey)
            .Execute<StatusResult>().FirstOrDefault();
        return new StatusResponse { Status = status != null, Data = status?.AcStatus };
    }

    public IEnumerable<PaLinkDoc> GetLinkedDocuments(string moveKey)
    {
        return Context.Database.SqlQueryRaw<PaLinkDocResult>(SqlResourceHelper.GetResourceContent(ResourceName.MoveGetLinkedDocuments), new SqlParameter("@AcKey", moveKey))
            .ToList()
            .Select(s => new PaLinkDoc
            {
                AcKey = s.AcKey,
                AcKeyView = AcKeyView(s.AcKey),
                AcDocType = s.AcDocType,
                AmountDoc = s.AmountDoc,
                AmountMove = s.AmountMove,
                AcLnkKey = s.AcLnkKey,
                AcLnkKeyView = AcKeyView(s.AcLnkKey),
                Status = s.AcStatus,
                Date = s.AdDate
            }).ToList();
    }

    public IEnumerable<MoveTransItem> GetMoveTransItems(string moveKey)
    {
        return Context.Database.SqlQueryRaw<MoveTransItemResult>(SqlResourceHelper.GetResourceContent(ResourceName.ReceivedBillsGetMoveTransItems), new SqlParameter("@AcKey", moveKey))
            .ToList()
            .Select(s => new MoveTransItem { Temeljnica = s.Temeljnica, Zap = s.Zap, Konto = s.Konto, Breme = s.Breme, Dobro = s.Dobro, Veza = s.Veza, Datum = s.Datum })
            .ToList();
    }

    private static string AcKeyView(string acKey)
    {
        return acKey != null && acKey.Length == 13 ? $"{acKey.Substring(0, 2)}-{acKey.Substring(2, 4)}-{acKey.Substring(6)}" : acKey;
    }

    public async Task<bool> UpdateFiscDataJsonRS(string acKey, string json)
    {
        var fiscalisation = await Context.THeMoveFiscalisation.SingleOrDefaultAsync(x => x.AcKey == acKey);
        if (fiscalisation == null)
        {
            return false;
        }
        fiscalisation.AcDataSent = json;
        fiscalisation.AdTimeChg = DateTime.Now;
        return await Context.SaveChangesAsync() > 0;
    }

    public IQueryable<THeMove> GetAcKeysForPrint(PrintMultipleRequest data)
    {
        var keys = string.IsNullOrEmpty(data.AcKeys) ? new List<string>() : data.AcKeys.Split(';', ',').Select(AcKeyHelper.Format).ToList();
        var from = AcKeyHelper.Format(data.AcKeyFrom);
        var to = AcKeyHelper.Format(data.AcKeyTo);
        return DbEntitySet.Where(x => (keys.Count == 0 || keys.Contains(x.AcKey))
                                      && (string.IsNullOrEmpty(data.DocType) || x.AcDocType == data.DocType)
                                      && (string.IsNullOrEmpty(from) || string.Compare(x.AcKey, from) >= 0)
                                      && (string.IsNullOrEmpty(to) || string.Compare(x.AcKey, to) <= 0)
                                      && (string.IsNullOrEmpty(data.Warehouse) || x.AcIssuer == data.Warehouse)
                                      && (string.IsNullOrEmpty(data.Buyer) || x.AcReceiver == data.Buyer)
                                      && (string.IsNullOrEmpty(data.Recipient) || x.AcPrsn3 == data.Recipient)
                                      && (string.IsNullOrEmpty(data.Status) || x.AcVerifyStatus == data.Status)
                                      && (data.Clerk == null || x.AnClerk == data.Clerk)
                                      && (string.IsNullOrEmpty(data.DeliveryType) || x.AcDelivery == data.DeliveryType)
                                      && (string.IsNullOrEmpty(data.PaymentMethod) || x.AcPayMethod == data.PaymentMethod)
                                      && (data.DeliveryNoteFrom == null || x.AdDate >= data.DeliveryNoteFrom)
                                      && (data.DeliveryNoteTo == null || x.AdDate <= data.DeliveryNoteTo)
                                      && (data.VATDateFrom == null || x.AdDateVat >= data.VATDateFrom)
                                      && (data.VATDateTo == null || x.AdDateVat <= data.VATDateTo)
                                      && (data.BillDateFrom == null || x.AdDateInv >= data.BillDateFrom)
                                      && (data.BillDateTo == null || x.AdDateInv <= data.BillDateTo)
                                      && (data.DueDateFrom == null || x.AdDateDue >= data.DueDateFrom)
                                      && (data.DueDateTo == null || x.AdDateDue <= data.DueDateTo))
            .OrderBy(o => o.AcKey);
    }

    public string MoveGetNewKey(string docType, DateTime date)
    {
        return GetNewAcKey(docType, date, "tHE_Move");
    }

    public string GetRefNo(string acKey)
    {
        return DbEntitySet.Where(x => x.AcKey == acKey).Select(s => s.AcRefNo1).FirstOrDefault();
    }

    /// <summary>
    /// HR fiscal QR: the JIR (or ZKI while there is none), the time of issue and the amount in
    /// cents.
    /// </summary>
    public string CreateQRCodeHR(string acKey)
    {
        var move = GetById(acKey);
        var fisc = move?.THeMoveFiscalisation;
        if (fisc == null)
        {
            return null;
        }
        var code = string.IsNullOrEmpty(fisc.AcJir) ? "zki=" + fisc.AcZik : "jir=" + fisc.AcJir;
        return $"https://porezna.gov.hr/rn?{code}&datv={(fisc.AdFiscalDate ?? move.AdTimeIns):yyyyMMdd_HHmm}&izn={Math.Round(move.AnForPay * 100):0}";
    }

    /// <summary>
    /// ME fiscal QR: the verification link with the IIC, tax number, time, counter, business unit,
    /// cash register and amount.
    /// </summary>
    public string CreateQRCodeME(string acKey)
    {
        var move = GetById(acKey);
        var fisc = move?.THeMoveFiscalisation;
        if (fisc == null)
        {
            return null;
        }
        var created = Uri.EscapeDataString((fisc.AdSdctime ?? fisc.AdFiscalDate ?? DateTime.Now).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture));
        return $"https://mapr.tax.gov.me/ic/#/verify?iic={fisc.AcZik}&tin={fisc.AcCompanyTaxNumber}&crtd={created}&ord={fisc.AcInvoiceCounter}&bu={fisc.AcWorkPlaceCode}&cr={fisc.AcTcrcode}&prc={move.AnForPay.ToString("0.00", CultureInfo.InvariantCulture)}";
    }
}
