using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// The steps of TheMoveManager that the database carries out through its pHE_Move... procedures.
/// </summary>
public partial class TheMoveManager
{
    internal static SqlParameter In(string name, object value) => new SqlParameter(name, value ?? DBNull.Value);

    internal static SqlParameter Out(string name, SqlDbType type, int? size = null) => ProcedureHelper.CreateParameter(name, type, size, null, ParameterDirection.Output);

    /// <summary>
    /// Prepares a stored-procedure command on the context's connection, opened and left open as
    /// the other managers do.
    /// </summary>
    internal static DbCommand Procedure(PantheonDbContext context, string name, params SqlParameter[] parameters)
    {
        var cmd = context.Database.GetDbConnection().CreateCommand();
        cmd.CommandText = name;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddRange(parameters);
        if (cmd.Connection.State != ConnectionState.Open)
            cmd.Connection.Open();
        return cmd;
    }

    /// <summary>
    /// Runs a procedure that reports through @cError and @cStatus (and @cKeyNew where it creates a
    /// document); the order manager runs its procedures through it too.
    /// </summary>
    private InvoiceProcedureResponse Run(string name, string acKey, params SqlParameter[] parameters) => Run(Context, name, acKey, parameters);

    internal static InvoiceProcedureResponse Run(PantheonDbContext context, string name, string acKey, params SqlParameter[] parameters)
    {
        using (var cmd = Procedure(context, name, parameters.Concat(new[] { Out("@cError", SqlDbType.NVarChar, 1024), Out("@cStatus", SqlDbType.NVarChar, 2) }).ToArray()))
        {
            cmd.ExecuteNonQuery();
            var error = cmd.GetParameterData<string>("@cError");
            return new InvoiceProcedureResponse
            {
                AcKey = cmd.Parameters.Contains("@cKeyNew") ? cmd.GetParameterData<string>("@cKeyNew") : acKey,
                Status = cmd.GetParameterData<string>("@cStatus") ?? (string.IsNullOrEmpty(error) ? "T" : "F"),
                Error = error
            };
        }
    }

    private List<T> Rows<T>(string name, Func<DbDataReader, T> map, params SqlParameter[] parameters)
    {
        var rows = new List<T>();
        using (var cmd = Procedure(Context, name, parameters))
        using (var reader = cmd.ExecuteReader())
        {
            while (reader.Read())
            {
                rows.Add(map(reader));
            }
        }
        return rows;
    }

    public InvoiceProcedureResponse CancelInvoice(InvoiceCancelData data, int userId, Code localization)
    {
        var response = Run("pHE_MoveStorno", data.AcKey,
            In("@cKey", data.AcKey), In("@cCancelFromKey", data.CancelFromAcKey), In("@cDocType", data.DocType),
            In("@cCreateNewDoc", data.CreateNewDoc), In("@cTransferDoc1", data.TransferDoc1), In("@cTransferDoc2", data.TransferDoc2),
            In("@cDeleteConnections", data.DeleteConnections), In("@cCorrType", data.CorrType), In("@cCancelType", data.CancelType),
            In("@cCancelCash", data.CancelCash == true ? "T" : "F"), In("@cCheckLastMove", data.CheckLastMove ? "T" : "F"),
            In("@cPartialIdents", data.PartialIdents == null ? null : string.Join(";", data.PartialIdents.Select(s => $"{s.AnNo}:{s.Quantity}:{s.Price}"))),
            In("@cPartialSerialNo", data.PartialSerialNumbers == null ? null : string.Join(";", data.PartialSerialNumbers.Select(s => $"{s.AnNo}:{s.SerialNo}"))),
            In("@cLocalisation", localization.CodeToString()), In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        response.DocType = data.DocType;
        return response;
    }

    public InvoiceProcedureResponse PosMoveStornoNew(InvoiceCancelData data, int userId)
    {
        var response = Run("pHE_PosMoveStornoNew", data.AcKey,
            In("@cKey", data.AcKey), In("@cDocType", data.DocType), In("@cCancelType", data.CancelType),
            In("@cCancelCash", data.CancelCash == true ? "T" : "F"), In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        response.DocType = data.DocType;
        return response;
    }

    /// <summary>
    /// Links the copy to the cancelled document and, when the copy has no lines yet, gives it the
    /// lines of the cancelled document.
    /// </summary>
    public void CreateStornoCopy(string ackey, string stornoKey, int userId)
    {
        var copy = DbEntitySet.Include(i => i.THeMoveItem).Single(x => x.AcKey == ackey);
        if (copy.THeMoveItem.Count == 0)
        {
            foreach (var item in Context.THeMoveItem.AsNoTracking().Where(x => x.AcKey == stornoKey).ToList())
            {
                item.AcKey = ackey;
                item.AnQid = 0;
                item.AcKeyNavigation = null;
                Context.THeMoveItem.Add(item);
            }
        }
        Context.THeLinkMoveMove.Add(new THeLinkMoveMove { Ackey = ackey, Aclnkkey = stornoKey, Actype = MoveLinkType.MoveStorno, Anuserid = userId, Anuserins = userId, Addate = DateTime.Now, Adtimeins = DateTime.Now });
        Context.SaveChanges();
        MoveUpdateSum(ackey, userId);
    }

    public void MoveUpdateSum(string ackey, int clerk)
    {
        Run("pHE_MoveUpdateSum", ackey, In("@cKey", ackey), In("@nUserId", clerk));
    }

    public void MoveUpdateSumReceivedBills(string ackey, string wayOfSale, int clerk)
    {
        Run("pHE_MoveUpdateSum", ackey, In("@cKey", ackey), In("@cWayOfSale", wayOfSale), In("@nUserId", clerk));
    }

    public InvoiceProcedureResponse TestAllPeriods(string ackey, int userId)
    {
        return Run("pHE_MoveTestAllPeriods", ackey, In("@cKey", ackey), In("@nUserId", userId));
    }

    public TestClosedVATPeriodResult TestClosedVATPeriod(DateTime date)
    {
        using (var cmd = Procedure(Context, "pHE_TestClosedVATPeriod", In("@dDate", date), Out("@cResult", SqlDbType.Char, 1), Out("@cPeriod", SqlDbType.NVarChar, 10)))
        {
            cmd.ExecuteNonQuery();
            return new TestClosedVATPeriodResult { Result = cmd.GetParameterData<string>("@cResult"), Period = cmd.GetParameterData<string>("@cPeriod") };
        }
    }

    public string CreatePriceChangeDoc(CreatePriceChangeRequest data, int userId)
    {
        var response = Run("pHE_MoveCreatePriceChange", null,
            In("@dDateFrom", data.DateFrom), In("@dDateTo", data.DateTo), In("@cFromDocTypes", data.FromDocTypes),
            In("@cDocType", data.PCDocType), In("@cCancel", data.Cancel ? "T" : "F"), In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        return string.IsNullOrEmpty(response.Error) ? response.AcKey : response.Error;
    }

    public bool ConfirmPriceChange(GetByIdRequest data, int userId)
    {
        return Run("pHE_MoveConfirmPriceChange", data.Id, In("@cKey", data.Id), In("@nUserId", userId)).Status == "T";
    }

    public bool InventoryState(InventoryStateRequest data, int userId)
    {
        return Run("pHE_MoveInventoryState", data.AcKey,
            In("@cKey", data.AcKey), In("@cWarehouse", data.Receiver), In("@dDate", data.Date),
            In("@cPartial", data.IsPartialState ? "T" : "F"), In("@cAllowNoStock", data.AllowNoStock ? "T" : "F"),
            In("@cAllowPackaged", data.AllowPackagedGoods ? "T" : "F"), In("@nUserId", userId)).Status == "T";
    }

    public InventoryConfirmResponse ConfirmInventory(ConfirmInventoryRequest data, int userId)
    {
        var result = Run("pHE_MoveInventoryConfirm", data.AcKey,
            In("@cKey", data.AcKey), In("@cWarehouse", data.Receiver), In("@dDate", data.Date), In("@cDocTypeV", data.DocTypeV),
            In("@cDocTypeM", data.DocTypeM), In("@cDept", data.Department), In("@nUserId", userId));
        var link = Context.VRwInventoryLink.AsNoTracking().SingleOrDefault(x => x.AcKey == data.AcKey);
        return new InventoryConfirmResponse
        {
            Success = result.Status == "T",
            Error = result.Error,
            Inventory = link == null ? null : new PaInventoryLink { AcKey = link.AcKey, AcKeyV = link.AcKeyV, AcKeyM = link.AcKeyM, Receiver = data.Receiver, Date = data.Date, DocType = data.DocTypeV }
        };
    }

    public string CheckMoveItemStorno(string acKey)
    {
        using (var cmd = Procedure(Context, "pHE_MoveItemCheckStorno", In("@cKey", acKey), Out("@cLinkKey", SqlDbType.NVarChar, 4000)))
        {
            cmd.ExecuteNonQuery();
            return cmd.GetParameterData<string>("@cLinkKey") ?? string.Empty;
        }
    }

    public CashRegCalcPayedResponse CashRegCalcPayed(string acKey, string type)
    {
        using (var cmd = Procedure(Context, "pHE_CashRegCalcPayed", In("@cKey", acKey), In("@cType", type),
                   Out("@nForPay", SqlDbType.Money), Out("@nPaidCashReg", SqlDbType.Money), Out("@nPaidAndCredited", SqlDbType.Money),
                   Out("@nPaidAvans", SqlDbType.Money), Out("@nCreditedAvans", SqlDbType.Money)))
        {
            cmd.ExecuteNonQuery();
            return new CashRegCalcPayedResponse
            {
                ForPay = cmd.GetParameterData<decimal>("@nForPay"),
                PaidCashReg = cmd.GetParameterData<decimal>("@nPaidCashReg"),
                PaidAndCredited = cmd.GetParameterData<decimal>("@nPaidAndCredited"),
                PaidAvans = cmd.GetParameterData<decimal>("@nPaidAvans"),
                CreditedAvans = cmd.GetParameterData<decimal>("@nCreditedAvans")
            };
        }
    }

    private SqlParameter[] CashRegParameters(CashRegCreFromMoveRequest data, int userId) => new[]
    {
        In("@cKey", data.AcKey), In("@cDocTypeCR", data.DocTypeCR), In("@cType", data.Type), In("@cPaymentType", data.PaymentType),
        In("@cName", data.Name), In("@cCurrency", data.CurrencyCashReg), In("@dDate", data.Date), In("@cInstalments", data.Instalments),
        In("@cRatesType", data.RatesType), In("@nLeftToPay", data.LeftToPay), In("@nToPay", data.ToPay), In("@nUserId", userId),
        Out("@cKeyNew", SqlDbType.NVarChar, 13)
    };

    public InvoiceProcedureResponse CashRegCreFromMove(CashRegCreFromMoveRequest data, int userId)
    {
        return Run("pHE_CashRegCreFromMove", data.AcKey, CashRegParameters(data, userId));
    }

    public InvoiceProcedureResponse CashRegCreFromMoveNext(CashRegCreFromMoveRequest data, int userId)
    {
        return Run("pHE_CashRegCreFromMoveNext", data.AcKey, CashRegParameters(data, userId));
    }

    public CommissionPrepareResponse CommissionCheckPrepareData(CommissionCheckData data)
    {
        try
        {
            var rows = Rows("pHE_MoveCommissionPrepare", r => new Commission
            {
                Supplier = r.GetReaderData<string>("acSupplier"),
                AcKeyView = r.GetReaderData<string>("acKeyView"),
                Ident = r.GetReaderData<string>("acIdent"),
                Name = r.GetReaderData<string>("acName"),
                MeasUnit = r.GetReaderData<string>("acUM"),
                Quantity = r.GetReaderData<decimal>("anQty"),
                Error = r.GetReaderData<string>("acError")
            }, In("@dDateFrom", data.DateFrom), In("@dDateTo", data.DateTo), In("@cSupplier", data.SupplierId), In("@cSaleDocTypes", data.SaleDocTypes));
            rows.ForEach(r => r.Success = string.IsNullOrEmpty(r.Error));
            return new CommissionPrepareResponse { Commissions = rows, Success = true };
        }
        catch (Exception ex)
        {
            return new CommissionPrepareResponse { Commissions = new List<Commission>(), Success = false, Error = ex.Message };
        }
    }

    public CommissionCreateResponse CommissionCheckCreate(CommissionCheckData data, int userId)
    {
        var result = Run("pHE_MoveCommissionCreate", null,
            In("@dDateFrom", data.DateFrom), In("@dDateTo", data.DateTo), In("@dDate", data.CreateDate), In("@cSupplier", data.SupplierId),
            In("@cSaleDocTypes", data.SaleDocTypes), In("@cDocType", data.CreateDocType), In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        return new CommissionCreateResponse { AcKey = result.AcKey, Error = result.Error, Success = result.Status == "T" };
    }

    public MoveGetOutSumResponse MoveGetOutSum(MoveGetOutSumRequest data, int userId)
    {
        var docType = Context.VPaSetDocType.AsNoTracking().SingleOrDefault(x => x.AcDocType == data.DocType);
        return InvoiceSumsProceduresHelper.InvoiceGetOutSum(Context.Database.GetDbConnection(), "pHE_MoveGetOutSum", data, docType, userId);
    }

    public MoveGetInSumResponse MoveGetInSum(MoveGetInSumRequest data, int userId)
    {
        // The parameters of InvoiceSumsProceduresHelper.InvoiceGetInSum, read back in full.
        var outputs = new[] { "@nTransport", "@nDajatve", "@nNepStr", "@nVrednost", "@nVredVal", "@nDavekDDV", "@nRabat", "@nZaPlacilo", "@nPopust" };
        try
        {
            using (var cmd = Procedure(Context, "pHE_MoveGetInSum", outputs.Select(o => Out(o, SqlDbType.Float)).Prepend(In("@cNacProdaje", data.WayOfSale)).Prepend(In("@cKljuc", data.AcKey)).ToArray()))
            {
                cmd.ExecuteNonQuery();
                decimal Value(string name) => Convert.ToDecimal(cmd.GetParameterData<double>(name));
                return new MoveGetInSumResponse
                {
                    Transport = Value("@nTransport"),
                    Duties = Value("@nDajatve"),
                    NepStr = Value("@nNepStr"),
                    Value = Value("@nVrednost"),
                    VredVal = Value("@nVredVal"),
                    Tax = Value("@nDavekDDV"),
                    Rabat = Value("@nRabat"),
                    ForPay = Value("@nZaPlacilo"),
                    Discount = Value("@nPopust")
                };
            }
        }
        catch (Exception ex)
        {
            return new MoveGetInSumResponse { Error = ex.Message };
        }
    }

    public AdvancePaymentCreateResponse CreateAdvancePayment(AdvancePaymentCreateRequest data, int userId)
    {
        var result = Run("pHE_MoveCreateAdvancePayment", data.AcKey,
            In("@cKey", data.AcKey), In("@cOwner", data.Owner), In("@cDocType", data.DocType), In("@dDate", data.Date),
            In("@dDateBeforeVAT", data.DateBeforeVAT), In("@cIdent", data.Ident), In("@nNo", data.AnNo), In("@nPercent", data.Percent),
            In("@cIdentChecked", data.IdentChecked ? "T" : "F"), In("@cCreateByVAT", data.CreateByVAT ? "T" : "F"),
            In("@cNote", data.NoteText), In("@nDateType", data.DateType), In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        return new AdvancePaymentCreateResponse { AcKey = result.AcKey, Status = result.Status, Error = result.Error };
    }

    private List<PaMoveAdvancePaymentLinksResponse> AdvanceLinks(string procedure, PaMoveAdvancePaymentLinksRequest data)
    {
        return Rows(procedure, r => new PaMoveAdvancePaymentLinksResponse
        {
            AcKey = r.GetReaderData<string>("acKey"),
            Date = r.GetReaderData<DateTime>("adDate"),
            Total = r.GetReaderData<decimal>("anTotal"),
            TotalTax = r.GetReaderData<decimal>("anTotalTax"),
            Paid = r.GetReaderData<decimal>("anPaid"),
            PaidTax = r.GetReaderData<decimal>("anPaidTax"),
            Selected = r.GetReaderData<decimal>("anSelected"),
            SelectedTax = r.GetReaderData<decimal>("anSelectedTax"),
            Marked = r.GetReaderData<string>("acMarked"),
            Doc1 = r.GetReaderData<string>("acDoc1"),
            Doc2 = r.GetReaderData<string>("acDoc2"),
            Currency = r.GetReaderData<string>("acCurrency"),
            PriceCurrency = r.GetReaderData<decimal>("anPriceCurrency"),
            ExchangeRateAP = r.GetReaderData<decimal>("anFxRateAP"),
            ExchangeRateV = r.GetReaderData<decimal>("anFxRateV"),
            DocType = r.GetReaderData<string>("acDocType"),
            VatBase = r.GetReaderData<decimal>("anVATBase"),
            Subject = r.GetReaderData<string>("acSubject")
        }, In("@cSubject", data.Subject), In("@cDocType", data.DocType), In("@cKey", data.AcKey), In("@cVAT", data.VAT),
           In("@dDate", data.Date), In("@dDateRate", data.DateRate), In("@cType", data.Type), In("@cInvoiceType", data.InvoiceType));
    }

    public List<PaMoveAdvancePaymentLinksResponse> MoveAdvancePaymentLinks(PaMoveAdvancePaymentLinksRequest data)
    {
        return AdvanceLinks("pHE_MoveAdvancePaymentLinks", data);
    }

    public List<PaMoveAdvancePaymentLinksResponse> AdvancePaymentStornoPreparedData(PaMoveAdvancePaymentLinksRequest data)
    {
        return AdvanceLinks("pHE_MoveAdvancePaymentStornoLinks", data);
    }

    /// <summary>
    /// What is left of an advance payment: its amount less what the documents linked to it took.
    /// </summary>
    public decimal MovePrePayOpen(string acKey)
    {
        var forPay = DbEntitySet.Where(x => x.AcKey == acKey).Select(s => s.AnForPay).FirstOrDefault();
        var used = Context.THeLinkMoveMove.Where(x => x.Aclnkkey == acKey && x.Actype == MoveLinkType.AdvancePayment).Sum(s => (double?)s.Anfieldna) ?? 0;
        return forPay - (decimal)used;
    }

    public PaAdvancePaymentConfirmationResponse AdvancePaymentConfirmation(PaAdvancePaymentConfirmation data, int userId)
    {
        var items = data.Items ?? new List<PaMoveAdvancePaymentLinksResponse>();
        var result = Run("pHE_MoveAdvancePaymentConfirm", data.AcKey,
            In("@cKey", data.AcKey), In("@cType", data.Type), In("@cDocType", data.DocType), In("@cDocTypeNeg", data.DocTypeNegAdvPay),
            In("@dDate", data.Date), In("@dDateRate", data.RateDate), In("@nFxRate", data.FxRate), In("@cSubject", data.Subject),
            In("@cRequestType", data.RequestType), In("@cPOS", data.IsPOS == true ? "T" : "F"),
            In("@cLinks", string.Join(";", items.Where(x => x.Marked == "T").Select(s => $"{s.AcKey}:{s.Selected}:{s.SelectedTax}"))),
            In("@nUserId", userId));
        var links = Context.THeLinkMoveMove.AsNoTracking().Where(x => x.Ackey == data.AcKey).OrderBy(o => o.Aclnkkey).ToList();
        return new PaAdvancePaymentConfirmationResponse
        {
            Error = result.Error,
            MinAcKey = links.FirstOrDefault()?.Aclnkkey,
            MaxAcKey = links.LastOrDefault()?.Aclnkkey,
            FormattedList = string.Join(", ", links.Select(s => AcKeyView(s.Aclnkkey))),
            AdvancePaymentConnections = links.Select(s => new PaConnectionData { Ackey = s.Ackey, AckeyView = AcKeyView(s.Ackey), Aclnkkey = s.Aclnkkey, AclnkkeyView = AcKeyView(s.Aclnkkey), Acvalue = s.Acvalue, Type = s.Actype, Date = s.Addate, Success = result.Status == "T" }).ToList()
        };
    }

    private MoveGetOutSumResponse Recalculate(string procedure, string acKey, int userId, string companyCurrency, params SqlParameter[] parameters)
    {
        var result = Run(procedure, acKey, parameters.Concat(new[] { In("@cKey", acKey), In("@cOurCurrency", companyCurrency), In("@nUserId", userId) }).ToArray());
        if (result.Status != "T")
        {
            return new MoveGetOutSumResponse { Error = result.Error };
        }
        MoveUpdateSum(acKey, userId);
        var move = DbEntitySet.AsNoTracking().Single(x => x.AcKey == acKey);
        return MoveGetOutSum(new MoveGetOutSumRequest { AcKey = acKey, DocType = move.AcDocType, Currency = companyCurrency, InvoiceCurrency = move.AcCurrency, RoundItem = move.AnRoundItem, RoundValue = move.AnRoundValue, IsMove = true }, userId);
    }

    public MoveGetOutSumResponse ChangeMoveCurrency(ChangeMoveCurrencyRequest data, int userId, string companyCurrency)
    {
        return Recalculate("pHE_MoveChangeCurrency", data.AcKey, userId, companyCurrency, In("@cCurrency", data.Currency), In("@cCurrencyOld", data.OldCurrency), In("@cType", data.Type));
    }

    public MoveGetOutSumResponse RecalculateMoveWithFxRate(ChangeInvoiceFxRate data, int userId, string companyCurrency)
    {
        return Recalculate("pHE_MoveRecalcFxRate", data.AcKey, userId, companyCurrency, In("@nFxRate", data.FxRate), In("@dDate", data.Date));
    }

    public MoveGetOutSumResponse RecalculateMovePositions(RecalculateMovePositions data, int userId, string companyCurrency, string author)
    {
        return Recalculate("pHE_MoveRecalcItems", data.AcKey, userId, companyCurrency, In("@cWayOfSale", data.WayOfSale), In("@nFxRate", data.FxRate), In("@cAuthor", author ?? data.Author));
    }

    private List<AdvancePaymentCancelItem> CancelItems(AdvancePaymentCancel data)
    {
        return Rows("pHE_MoveAdvancePaymentPrepareCancel", r => new AdvancePaymentCancelItem
        {
            AcKey = r.GetReaderData<string>("acKey"),
            AcKeyView = r.GetReaderData<string>("acKeyView"),
            Subject = r.GetReaderData<string>("acSubject"),
            Currency = r.GetReaderData<string>("acCurrency"),
            TotalPrice = r.GetReaderData<decimal>("anTotal"),
            Paid = r.GetReaderData<decimal>("anPaid"),
            Difference = r.GetReaderData<decimal>("anDifference"),
            ForClosing = r.GetReaderData<decimal>("anForClosing"),
            Marked = r.GetReaderData<string>("acMarked"),
            Date = r.GetReaderData<DateTime>("adDate")
        }, In("@cKey", data.AcKey), In("@cDocType", data.DocType), In("@cSubject", data.Subject), In("@cType", data.AdvancePaymentType.ToString()), In("@dDate", data.Date));
    }

    public List<AdvancePaymentCancelItem> AdvancePaymentPrepareCancel(AdvancePaymentCancel data)
    {
        return CancelItems(data);
    }

    public InvoiceCancelResponseData AdvancePaymentCancel(AdvancePaymentCancel data, int userId)
    {
        var items = data.CancelItems ?? new List<AdvancePaymentCancelItem>();
        var result = Run("pHE_MoveAdvancePaymentCancel", data.AcKey,
            In("@cKey", data.AcKey), In("@cDocType", data.DocType), In("@cSubject", data.Subject), In("@cType", data.AdvancePaymentType.ToString()),
            In("@dDate", data.Date), In("@dDateRate", data.DateRate), In("@cInvoiceCancel", data.InvoiceCancellation ? "T" : "F"),
            In("@cItems", string.Join(";", items.Where(x => x.Marked == "T").Select(s => $"{s.AcKey}:{s.ForClosing}:{s.CreateNewDoc}"))),
            In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        return new InvoiceCancelResponseData { AcKey = data.AcKey, AcKeyCopy = result.AcKey == data.AcKey ? null : result.AcKey, Success = result.Status == "T", Error = result.Error, Status = result.Status };
    }

    public List<PaConnectionData> DocumentsLinkWiz(MoveDocumentLinkWiz data, int userId)
    {
        Run("pHE_MoveLinkItems", data.AcKey, In("@cKey", data.AcKey), In("@cLinkKey", data.ConnectAcKey),
            In("@cItems", data.Idents == null ? null : string.Join(";", data.Idents)), In("@nUserId", userId));
        return Connections(data.AcKey);
    }

    public List<PaConnectionData> DocumentsLinkHeaderWizCreate(MoveDocumentLinkHeaderWiz data, int userId)
    {
        var keys = data.Documents ?? new List<string>();
        foreach (var linked in DbEntitySet.AsNoTracking().Where(x => keys.Contains(x.AcKey)).ToList())
        {
            if (!Context.THeLinkMoveMove.Any(x => x.Ackey == data.AcKey && x.Aclnkkey == linked.AcKey))
            {
                Context.THeLinkMoveMove.Add(new THeLinkMoveMove { Ackey = data.AcKey, Aclnkkey = linked.AcKey, Actype = "G", Anfieldna = (double)linked.AnForPay, Anuserid = userId, Anuserins = userId, Addate = DateTime.Now, Adtimeins = DateTime.Now });
            }
        }
        Context.SaveChanges();
        return Connections(data.AcKey);
    }

    private List<PaConnectionData> Connections(string acKey)
    {
        return Context.THeLinkMoveMove.AsNoTracking().Where(x => x.Ackey == acKey).ToList()
            .Select(s => new PaConnectionData { Ackey = s.Ackey, AckeyView = AcKeyView(s.Ackey), Aclnkkey = s.Aclnkkey, AclnkkeyView = AcKeyView(s.Aclnkkey), Acvalue = s.Acvalue, Type = s.Actype, Date = s.Addate, Success = true })
            .ToList();
    }

    /// <summary>
    /// The documents of the subject in the period that the header may be linked to, marked where
    /// the link already stands.
    /// </summary>
    public List<MoveDocumentLinkHeaderItems> DocumentsLinkHeaderWiz(MoveDocumentLinkHeaderWiz data)
    {
        var linked = Context.THeLinkMoveMove.Where(x => x.Ackey == data.AcKey).Select(s => s.Aclnkkey);
        return DbEntitySet.Where(x => x.AcKey != data.AcKey && (x.AcReceiver == data.Subject || x.AcIssuer == data.Subject)
                                      && (data.DateFrom == null || x.AdDate >= data.DateFrom) && (data.DateTo == null || x.AdDate <= data.DateTo))
            .OrderBy(o => o.AcKey)
            .Select(s => new MoveDocumentLinkHeaderItems { AcKey = s.AcKey, AcKeyView = s.AcKeyView, ForPay = s.AnForPay, Checked = linked.Contains(s.AcKey) ? "T" : "F" })
            .ToList();
    }

    public List<InvoiceTransferStatistic> CreatePositiveAndStornoDocCG(InvoiceCreateNewAndCancelData data, int userId)
    {
        return Rows("pHE_MoveCreatePositiveAndStorno", r => new InvoiceTransferStatistic
        {
            AcKey = r.GetReaderData<string>("acKey"),
            AcKeyAdd = r.GetReaderData<string>("acKeyAdd"),
            AcTransferType = r.GetReaderData<string>("acTransferType"),
            AcError = r.GetReaderData<string>("acError"),
            AcComment = r.GetReaderData<string>("acComment")
        }, In("@cKey", data.AcKey), In("@cDocTypeCancel", data.DocTypeCancel), In("@cDocTypePositive", data.DocTypePositive), In("@dDate", data.Date), In("@nUserId", userId));
    }

    public MoveChaPriceClassResponse MoveChaPriceClass(ChangePriceClassRequest data, int userId)
    {
        var before = Context.THeMoveItem.AsNoTracking().Where(x => x.AcKey == data.AcKey).ToDictionary(k => k.AnNo, v => v.AnPrice);
        Run("pHE_MoveChaPriceClass", data.AcKey, In("@cKey", data.AcKey), In("@cType", data.Type), In("@cSubject", data.Subject),
            In("@cWarehouse", data.Warehouse), In("@cPriceRate", data.PriceRate), In("@cCurrency", data.Currency), In("@cRMAKup", data.RMAKup),
            In("@dDate", data.Date), In("@dDateInv", data.DateInv), In("@nUserId", userId));
        var idents = Context.THeMoveItem.AsNoTracking().Where(x => x.AcKey == data.AcKey).OrderBy(o => o.AnNo).ToList()
            .Where(x => !before.TryGetValue(x.AnNo, out var old) || old != x.AnPrice)
            .Select(s => new MoveChaPriceClassIdent { AcKey = s.AcKey, AnNo = s.AnNo, Ident = s.AcIdent, Name = s.AcName, PriceOld = before.TryGetValue(s.AnNo, out var old) ? (decimal)old : 0, PriceNew = (decimal)s.AnPrice })
            .ToList();
        return new MoveChaPriceClassResponse { Idents = idents, IsPriceUpdated = idents.Count > 0 };
    }

    public void MoveChangeVATIn(string ackey)
    {
        Run("pHE_MoveChangeVATIn", ackey, In("@cKey", ackey));
    }

    /// <summary>
    /// The open documents of the subject in the currency and their lines, for copying into the
    /// given document.
    /// </summary>
    public AddingMassGatherData AddingMassGather(CopyIdentsRequest data, int userId)
    {
        var moves = DbEntitySet.AsNoTracking()
            .Where(x => x.AcKey != data.AcKey && x.AcReceiver == data.Subject && (string.IsNullOrEmpty(data.Currency) || x.AcCurrency == data.Currency))
            .OrderBy(o => o.AcKey)
            .Select(s => new BasicInvoiceData { AcKey = s.AcKey, AcKeyView = s.AcKeyView, Subject = s.AcReceiver, Warehouse = s.AcIssuer, ForPay = s.AnForPay, Date = s.AdDate ?? DateTime.MinValue })
            .ToList();
        var keys = moves.Select(s => s.AcKey).ToList();
        var idents = Context.THeMoveItem.AsNoTracking().Where(x => keys.Contains(x.AcKey)).OrderBy(o => o.AcKey).ThenBy(o => o.AnNo)
            .Select(s => new BasicInvoiceIdentData { AcKey = s.AcKey, AnNo = s.AnNo, Marked = "F", Type = s.TheSetItemNavigation.AcSetOfItem, Ident = s.AcIdent, Name = s.AcName, Um = s.AcUm, Note = s.AcNote, Qty = s.AnQty, Price = (decimal)s.AnPrice, Rebate = (decimal)s.AnRebate, StockPrice = (decimal)s.AnStockPrice })
            .ToList();
        return new AddingMassGatherData { InvoiceData = moves, Idents = idents };
    }

    public AcKeyResponseModel CreateSummarySumItems(CreateSummarySumRequest data, int userId)
    {
        var result = Run("pHE_MoveCreateSummarySum", data.AcKey,
            In("@cKey", data.AcKey), In("@cDocType", data.DocType), In("@cSubject", data.Subject), In("@cCurrency", data.Currency),
            In("@cIsTax", data.IsTax ? "T" : "F"), In("@dDateInv", data.InvoiceDate),
            In("@cItems", data.SelectedIdents == null ? null : string.Join(";", data.SelectedIdents.Select(s => $"{s.AcKey}:{s.AnNo}"))),
            In("@nUserId", userId), Out("@cKeyNew", SqlDbType.NVarChar, 13));
        return new AcKeyResponseModel { AcKey = result.AcKey, Status = result.Status, Error = result.Error };
    }

    public void ChangePaymentMethodOnFiscInvoice(string ackey, string payMethod, int userId)
    {
        var move = DbEntitySet.Include(i => i.THeMoveCash).Single(x => x.AcKey == ackey);
        move.AcPayMethod = payMethod;
        foreach (var cash in move.THeMoveCash)
        {
            cash.AcPayMethod = payMethod;
            cash.AnUserChg = userId;
            cash.AdTimeChg = DateTime.Now;
        }
        move.AnUserChg = userId;
        move.AdTimeChg = DateTime.Now;
        Context.SaveChanges();
    }

    public void MoveChangeFiscBuyer(string ackey, string subject, bool changePayMethod, int userId)
    {
        var move = DbEntitySet.Single(x => x.AcKey == ackey);
        move.AcReceiver = subject;
        if (changePayMethod)
        {
            move.AcPayMethod = Context.VHeSetSubj.Where(x => x.AcSubject == subject).Select(s => s.AcPayMethod).FirstOrDefault() ?? move.AcPayMethod;
        }
        move.AnUserChg = userId;
        move.AdTimeChg = DateTime.Now;
        Context.SaveChanges();
    }

    /// <summary>
    /// Puts the subject on the document as buyer (or as third person) and takes over its way of
    /// sale, payment method and days for payment; the totals are then recalculated.
    /// </summary>
    public AcKeyResponseModel MoveSubjectCh(THeMove move, string subject, bool isPrsn3, bool changeThirdPerson, int userId, Code loc)
    {
        var subj = Context.VHeSetSubj.AsNoTracking().SingleOrDefault(x => x.AcSubject == subject);
        if (subj == null)
        {
            return new AcKeyResponseModel { AcKey = move.AcKey, Status = "F", Error = $"No subject {subject}" };
        }
        if (isPrsn3)
        {
            move.AcPrsn3 = subject;
        }
        else
        {
            move.AcReceiver = subject;
            if (changeThirdPerson)
            {
                move.AcPrsn3 = subject;
            }
            move.AcWayOfSale = subj.AcWayOfSale ?? move.AcWayOfSale;
            move.AcPayMethod = subj.AcPayMethod ?? move.AcPayMethod;
            move.AnDaysForPayment = subj.AnDaysForPayment;
            move.AdDateDue = (move.AdDateInv ?? move.AdDate)?.AddDays(subj.AnDaysForPayment);
        }
        move.AnUserChg = userId;
        move.AdTimeChg = DateTime.Now;
        Update(move);
        Context.SaveChanges();
        MoveUpdateSum(move.AcKey, userId);
        return new AcKeyResponseModel { AcKey = move.AcKey, Status = "T" };
    }
}
