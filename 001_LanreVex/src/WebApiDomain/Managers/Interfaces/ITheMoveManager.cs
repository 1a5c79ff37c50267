/*
 * Declares the contract for managing THeMove records on top of IBaseManager<THeMove>: lookups and
 * paged listings, issued and received bill reports, and operations that create, update, cancel,
 * reprice, post, link and print them. Most members are keyed by an acKey string or take a request
 * object from the contracts namespace. Most members that change data also take an int user or
 * clerk id. Members returning IQueryable hand back queries that run only when the caller
 * enumerates them, so callers can still filter, sort or page them.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Implementations must also provide the generic members of IBaseManager&lt;THeMove&gt;;
    /// THeMove is the entity most members here return or query.
    /// </summary>
    public interface ITheMoveManager : IBaseManager<THeMove>
    {
        /// <summary>
        /// Returns one page wrapped in PagedResult, built from the PaMoveListRequest criteria.
        /// GetPriceChangeList, GetTransfers and GetAdvancePayments share this request and result
        /// shape.
        /// </summary>
        PagedResult<THeMove> Get(PaMoveListRequest data);
        IQueryable<THeMove> GetByListAcKeys(List<string> acKeys);
        /// <summary>
        /// GetFiltered, GetMovesForDocType and GetFilteredMovesForDocType return unexecuted
        /// queries, so any paging or filtering the caller adds is applied before anything is read.
        /// </summary>
        IQueryable<THeMove> GetFiltered(string search);
        THeMove GetById(string acKey);
        /// <summary>
        /// GetLastByDocType and GetLastInsertedByDocType take the same docType argument and each
        /// return one THeMove. The implementation decides which ordering defines last, so check it
        /// before swapping one for the other.
        /// </summary>
        THeMove GetLastByDocType(string docType);
        THeMove GetLastInsertedByDocType(string docType);
        bool CheckFiscalSalesBookExists(string fiscSalesBookDocNo);
        /// <summary>
        /// Eight members return InvoiceProcedureResponse: these three, CancelInvoice,
        /// TestAllPeriods, both CashRegCreFromMove methods and PosMoveStornoNew. Callers read one
        /// response type across the create, change and cancel paths.
        /// </summary>
        InvoiceProcedureResponse CreateInvoice(InvoiceCreateData data);
        InvoiceProcedureResponse RemoveInvoice(string acKey);
        /// <summary>
        /// The acting user is passed as clerkId here and as clerk in MoveUpdateSum and
        /// MoveUpdateSumReceivedBills, where most other members name it userId.
        /// </summary>
        InvoiceProcedureResponse UpdateInvoice(InvoiceUpdateData data, int clerkId);
        THeMove GetInvoice(string ackey);
        THeMove Reload(THeMove move);
        IQueryable<THeMove> GetMovesForDocType(string docType);
        IQueryable<THeMove> GetFilteredMovesForDocType(string docType, string search);
        /// <summary>
        /// Needs a code from SELTATIX.Contracts.Enums.Localization, as GetFiscUnfiscalizedList
        /// does, so callers must supply the active localization.
        /// </summary>
        InvoiceProcedureResponse CancelInvoice(InvoiceCancelData data, int userId, SELTATIX.Contracts.Enums.Localization.Code localization);
        /// <summary>
        /// The issued-bill reports share the PagedResultIssuedBills&lt;T&gt; wrapper.
        /// GetIssuedBills pages whole THeMove rows, while the other reports page their own response
        /// row types for items, categories, clerks or payment methods.
        /// </summary>
        PagedResultIssuedBills<THeMove> GetIssuedBills(IssuedBillsRequest data);
        PagedResultIssuedBills<IssuedBillsByItemsResponse> GetIssuedBillsByItems(IssuedBillsDetailedRequest data);
        PagedResultIssuedBills<IssuedBillsByCategoryResponse> GetIssuedBillsByCategory(IssuedBillsByCategoryRequest data);
        PagedResultIssuedBills<IssuedBillsByClerkResponse> GetIssuedBillsByClerk(IssuedBillsByClerkRequest data);
        PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse> GetIssuedBillsByMethodType(IssuedBillsByPaymentMethodRequest data);
        bool PrintInvoice(string acKey, int userId);
        void CreateInvoicePaymentPos(string acKey, string currency, List<PaInvoicePaymentMethodData> paymentMethods, string payMethodRefund);
        PagedResultIssuedBills<MovesChronologicallyByCopies> GetIssuedBillsChronologicallyByCopiesWithFiscNum(IssuedBillsDetailedRequest data);
        PagedResultIssuedBills<UnconfirmedIssuedBills> GetUnconfirmedIssuedBills(PaMoveListRequest data);
        IQueryable<THeMove> GetUnconfirmedInvoicesForFiscalization();
        /// <summary>
        /// Received bills use their own PagedResultReceivedBills wrapper, even though the request
        /// type is the same one Get takes.
        /// </summary>
        PagedResultReceivedBills<THeMove> GetReceivedBills(PaMoveListRequest data);
        void MoveUpdateSum(string ackey, int clerk);
        void MoveUpdateSumReceivedBills(string ackey, string wayOfSale, int clerk);
        InvoiceProcedureResponse TestAllPeriods(string ackey, int userId);
        PagedResult<THeMove> GetPriceChangeList(PaMoveListRequest data);
        /// <summary>
        /// Returns a string, while ConfirmPriceChange takes a GetByIdRequest and returns only a
        /// bool.
        /// </summary>
        string CreatePriceChangeDoc(CreatePriceChangeRequest data, int userId);
        bool ConfirmPriceChange(GetByIdRequest data, int userId);
        bool InventoryState(InventoryStateRequest data, int userId);
        InventoryConfirmResponse ConfirmInventory(ConfirmInventoryRequest data, int userId);
        void Approve(string acKey);
        bool CheckIfLastDoc(string acKey, string type);
        string CheckMoveItemStorno(string acKey);
        PagedResult<THeMove> GetTransfers(PaMoveListRequest data);
        CashRegCalcPayedResponse CashRegCalcPayed(string acKey, string type);
        InvoiceProcedureResponse CashRegCreFromMove(CashRegCreFromMoveRequest data, int userId);
        InvoiceProcedureResponse CashRegCreFromMoveNext(CashRegCreFromMoveRequest data, int userId);
        CommissionPrepareResponse CommissionCheckPrepareData(CommissionCheckData data);
        CommissionCreateResponse CommissionCheckCreate(CommissionCheckData data, int userId);
        MoveGetOutSumResponse MoveGetOutSum(MoveGetOutSumRequest data, int userId);
        MoveGetInSumResponse MoveGetInSum(MoveGetInSumRequest data, int userId);
        PagedResult<THeMove> GetAdvancePayments(PaMoveListRequest data);
        AdvancePaymentCreateResponse CreateAdvancePayment(AdvancePaymentCreateRequest data, int userId);
        List<PaMoveAdvancePaymentLinksResponse> MoveAdvancePaymentLinks(PaMoveAdvancePaymentLinksRequest data);
        Decimal MovePrePayOpen(string acKey);
        PaAdvancePaymentConfirmationResponse AdvancePaymentConfirmation(PaAdvancePaymentConfirmation data, int userId);
        /// <summary>
        /// ChangeMoveCurrency and both recalculation methods take companyCurrency and return
        /// MoveGetOutSumResponse, the same type MoveGetOutSum returns. RecalculateMovePositions
        /// also takes an author string.
        /// </summary>
        MoveGetOutSumResponse ChangeMoveCurrency(ChangeMoveCurrencyRequest data, int userId, string companyCurrency);
        MoveGetOutSumResponse RecalculateMoveWithFxRate(ChangeInvoiceFxRate data, int userId, string companyCurrency);
        MoveGetOutSumResponse RecalculateMovePositions(RecalculateMovePositions data, int userId, string companyCurrency, string author);
        string CreateQRCodeHR(string acKey);
        string CreateQRCodeME(string acKey);
        InvoiceProcedureResponse PosMoveStornoNew(InvoiceCancelData data, int userId);
        void CreateStornoCopy(string ackey, string stornoKey, int userId);
        IQueryable<THeMove> GetFilteredForCancel(string acKey, string moveType);
        /// <summary>
        /// isPrevious picks the direction, and the result is a string rather than a THeMove.
        /// </summary>
        string GetNeighbour(string acKey, string docType, bool isPrevious);
        PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscUnfiscalizedList(PaMoveListRequest data, SELTATIX.Contracts.Enums.Localization.Code loc);
        PagedResultIssuedBills<FiscalFixDocument> GetFiscalFixDocumentOverview(PaMoveListRequest data);
        TestClosedVATPeriodResult TestClosedVATPeriod(DateTime date);
        List<AdvancePaymentCancelItem> AdvancePaymentPrepareCancel(AdvancePaymentCancel data);
        InvoiceCancelResponseData AdvancePaymentCancel(AdvancePaymentCancel data, int userId);
        List<VHeMove> GetAvailableMoveConnections(GetAvailableMoveConnections model);
        List<PaConnectionData> DocumentsLinkWiz(MoveDocumentLinkWiz data, int userId);
        List<PaConnectionData> DocumentsLinkHeaderWizCreate(MoveDocumentLinkHeaderWiz data, int userId);
        List<MoveDocumentLinkHeaderItems> DocumentsLinkHeaderWiz(MoveDocumentLinkHeaderWiz data);
        MovePostingResponseModel MovePosting(string moveKey);
        MovePostingResponseModel MoveIssuedPosting(string moveKey);
        StatusResponse GetMoveStatus(string moveKey);
        List<InvoiceTransferStatistic> CreatePositiveAndStornoDocCG(InvoiceCreateNewAndCancelData data, int userId);
        IEnumerable<PaLinkDoc> GetLinkedDocuments(string moveKey);
        IEnumerable<MoveTransItem> GetMoveTransItems(string moveKey);
        /// <summary>
        /// This is the only Task-returning member, so callers await it instead of getting the bool
        /// directly.
        /// </summary>
        Task<bool> UpdateFiscDataJsonRS(string acKey, string json);
        IQueryable<THeMove> GetAcKeysForPrint(PrintMultipleRequest data);
        string MoveGetNewKey(string docType, DateTime date);
        string GetRefNo(string acKey);
        List<PaMoveAdvancePaymentLinksResponse> AdvancePaymentStornoPreparedData(PaMoveAdvancePaymentLinksRequest data);
        MoveChaPriceClassResponse MoveChaPriceClass(ChangePriceClassRequest data, int userId);
        PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscalTipsOverview(PaMoveListRequest data);
        void MoveChangeVATIn(string ackey);
    }
}
