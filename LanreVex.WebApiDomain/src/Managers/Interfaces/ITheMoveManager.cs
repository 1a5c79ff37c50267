/*
 * Gathers operations on THeMove documents: queries, invoice creation, update and cancel, reports,
 * cash register, advance payments, posting, linking and fiscal handling. A move is addressed by
 * its acKey string throughout. Reads mostly return composable IQueryable values, and report calls
 * return PagedResultIssuedBills wrappers. Procedure-style writes return response objects such as
 * InvoiceProcedureResponse. Most writes take the acting user id as an int, and a few take a Code
 * from the statically imported Localization.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using static SELTATIX.Contracts.Enums.Localization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Extends IBaseManager&lt;THeMove&gt;, so implementers also carry whatever that base declares
    /// for THeMove.
    /// </summary>
    public interface ITheMoveManager : IBaseManager<THeMove>
    {
        /// <summary>
        /// The parameterless overload takes no criteria, while the next one is shaped by a
        /// PaMoveListRequest; both stay unexecuted until enumerated.
        /// </summary>
        IQueryable<THeMove> Get();

        IQueryable<THeMove> Get(PaMoveListRequest data);

        /// <summary>
        /// Takes many keys in one call, letting a caller fetch a batch in one query.
        /// </summary>
        IQueryable<THeMove> GetByListAcKeys(List<string> acKeys);

        IQueryable<THeMove> GetFiltered(string search);

        THeMove GetById(string acKey);

        /// <summary>
        /// Returns one THeMove, while GetLastByDocType1 returns an IQueryable for the same input
        /// that callers can still compose.
        /// </summary>
        THeMove GetLastByDocType(string docType);

        IQueryable<THeMove> GetLastByDocType1(string docType);

        /// <summary>
        /// A third single-result lookup by docType, kept separate from GetLastByDocType.
        /// </summary>
        THeMove GetLastInsertedByDocType(string docType);

        bool CheckFiscalSalesBookExists(string fiscSalesBookDocNo);

        /// <summary>
        /// Create, remove and update share InvoiceProcedureResponse as their result type.
        /// </summary>
        InvoiceProcedureResponse CreateInvoice(InvoiceCreateData data);

        InvoiceProcedureResponse RemoveInvoice(string acKey);

        /// <summary>
        /// Takes a clerkId rather than a userId parameter.
        /// </summary>
        InvoiceProcedureResponse UpdateInvoice(InvoiceUpdateData data, int clerkId);

        /// <summary>
        /// Takes the same acKey string as GetById and also returns one THeMove.
        /// </summary>
        THeMove GetInvoice(string ackey);

        /// <summary>
        /// Takes and returns a THeMove entity rather than a key.
        /// </summary>
        THeMove Reload(THeMove move);

        IQueryable<THeMove> GetMovesForDocType(string docType);

        IQueryable<THeMove> GetFilteredMovesForDocType(string docType, string search);

        /// <summary>
        /// Needs a Code from Localization besides the data and user id.
        /// </summary>
        InvoiceProcedureResponse CancelInvoice(InvoiceCancelData data, int userId, Code localization);

        IQueryable<THeMove> GetIssuedBills(IssuedBillsRequest data);

        /// <summary>
        /// The report calls below each take their own request type and return a
        /// PagedResultIssuedBills of a report-specific row type.
        /// </summary>
        PagedResultIssuedBills<IssuedBillsByItemsResponse> GetIssuedBillsByItems(IssuedBillsDetailedRequest data);

        PagedResultIssuedBills<IssuedBillsByCategoryResponse> GetIssuedBillsByCategory(IssuedBillsByCategoryRequest data);

        PagedResultIssuedBills<IssuedBillsByClerkResponse> GetIssuedBillsByClerk(IssuedBillsByClerkRequest data);

        PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse> GetIssuedBillsByMethodType(IssuedBillsByPaymentMethodRequest data);

        /// <summary>
        /// Returns bool for the print request.
        /// </summary>
        bool PrintInvoice(string acKey, int userId);

        /// <summary>
        /// Takes a currency string and a list of PaInvoicePaymentMethodData, plus a refund payment
        /// method, and returns a List of strings.
        /// </summary>
        List<string> CreateInvoicePaymentPos(string acKey, string currency, List<PaInvoicePaymentMethodData> paymentMethods, string payMethodRefund);

        IQueryable<THeMove> GetIssuedBillsChronologicallyByCopiesWithFiscNum(IssuedBillsDetailedRequest data);

        /// <summary>
        /// Same request type as the query above, returning a MoveStats summary rather than rows.
        /// </summary>
        MoveStats GetIssuedBillsChronologicallyByCopiesWithFiscNumStats(IssuedBillsDetailedRequest data);

        PagedResultIssuedBills<UnconfirmedIssuedBills> GetUnconfirmedIssuedBills(PaMoveListRequest data);

        /// <summary>
        /// Takes no parameters and returns a deferred IQueryable.
        /// </summary>
        IQueryable<THeMove> GetUnconfirmedInvoicesForFiscalization();

        IQueryable<THeMove> GetReceivedBills(PaMoveListRequest data);

        /// <summary>
        /// The received-bills variant also takes a wayOfSale; both return nothing and take a clerk
        /// id.
        /// </summary>
        void MoveUpdateSum(string ackey, int clerk);

        void MoveUpdateSumReceivedBills(string ackey, string wayOfSale, int clerk);

        /// <summary>
        /// Returns an InvoiceProcedureResponse, so callers inspect the response rather than a bool.
        /// </summary>
        InvoiceProcedureResponse TestAllPeriods(string ackey, int userId);

        IQueryable<THeMove> GetPriceChangeList(PaMoveListRequest data);

        /// <summary>
        /// Returns a string result for the created document.
        /// </summary>
        string CreatePriceChangeDoc(CreatePriceChangeRequest data, int userId);

        bool ConfirmPriceChange(GetByIdRequest data, int userId);

        bool InventoryState(InventoryStateRequest data, int userId);

        InventoryConfirmResponse ConfirmInventory(ConfirmInventoryRequest data, int userId);

        /// <summary>
        /// Takes only acKey, with no user id.
        /// </summary>
        void Approve(string acKey);

        /// <summary>
        /// Takes a type string beside acKey and answers with bool.
        /// </summary>
        bool CheckIfLastDoc(string acKey, string type);

        string CheckMoveItemStorno(string acKey);

        IQueryable<THeMove> GetTransfers(PaMoveListRequest data);

        /// <summary>
        /// Takes acKey and a type string and returns a CashRegCalcPayedResponse.
        /// </summary>
        CashRegCalcPayedResponse CashRegCalcPayed(string acKey, string type);
        
        /// <summary>
        /// This and CashRegCreFromMoveNext share a signature; callers choose between them by name
        /// alone.
        /// </summary>
        InvoiceProcedureResponse CashRegCreFromMove(CashRegCreFromMoveRequest data, int userId);

        InvoiceProcedureResponse CashRegCreFromMoveNext(CashRegCreFromMoveRequest data, int userId);

        /// <summary>
        /// CommissionCheckPrepareData and CommissionCheckCreate take the same CommissionCheckData;
        /// only the create call takes a user id.
        /// </summary>
        CommissionPrepareResponse CommissionCheckPrepareData(CommissionCheckData data);

        CommissionCreateResponse CommissionCheckCreate(CommissionCheckData data,int userId);

        /// <summary>
        /// The out and in sum calls each pair a request and response type and take the user id.
        /// </summary>
        MoveGetOutSumResponse MoveGetOutSum(MoveGetOutSumRequest data, int userId);

        MoveGetInSumResponse MoveGetInSum(MoveGetInSumRequest data, int userId);

        IQueryable<THeMove> GetAdvancePayments(PaMoveListRequest data);

        AdvancePaymentCreateResponse CreateAdvancePayment(AdvancePaymentCreateRequest data, int userId);

        List<PaMoveAdvancePaymentLinksResponse> MoveAdvancePaymentLinks(PaMoveAdvancePaymentLinksRequest data);

        /// <summary>
        /// Returns a decimal amount for one move.
        /// </summary>
        decimal MovePrePayOpen(string acKey);

        PaAdvancePaymentConfirmationResponse AdvancePaymentConfirmation(PaAdvancePaymentConfirmation data, int userId);

        /// <summary>
        /// The currency and recalculation calls take the company currency as a string and return
        /// MoveGetOutSumResponse. RecalculateMovePositions also takes an author string.
        /// </summary>
        MoveGetOutSumResponse ChangeMoveCurrency(ChangeMoveCurrencyRequest data, int userId, string companyCurrency);

        MoveGetOutSumResponse RecalculateMoveWithFxRate(ChangeInvoiceFxRate data, int userId, string companyCurrency);

        MoveGetOutSumResponse RecalculateMovePositions(RecalculateMovePositions data, int userId, string companyCurrency, string author);

        /// <summary>
        /// Both QR calls take acKey and return a string.
        /// </summary>
        string CreateQRCodeHR(string acKey);

        string CreateQRCodeME(string acKey);

        /// <summary>
        /// Shares InvoiceCancelData with CancelInvoice but takes no Code.
        /// </summary>
        InvoiceProcedureResponse PosMoveStornoNew(InvoiceCancelData data,int userId);

        /// <summary>
        /// Takes both the move key and a storno key.
        /// </summary>
        void CreateStornoCopy(string ackey, string stornoKey, int userId);

        /// <summary>
        /// Returns an IQueryable filtered by acKey and a move type string.
        /// </summary>
        IQueryable<THeMove> GetFilteredForCancel(string acKey, string moveType);

        /// <summary>
        /// isPrevious chooses between the two directions for a neighbouring key within docType.
        /// </summary>
        string GetNeighbour(string acKey, string docType, bool isPrevious);

        /// <summary>
        /// Takes a Code alongside the list request, unlike GetFiscalTipsOverview below.
        /// </summary>
        PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscUnfiscalizedList(PaMoveListRequest data, Code loc);

        PagedResultIssuedBills<FiscalFixDocument> GetFiscalFixDocumentOverview(PaMoveListRequest data);

        /// <summary>
        /// Takes a System.DateTime and returns a TestClosedVATPeriodResult.
        /// </summary>
        TestClosedVATPeriodResult TestClosedVATPeriod(System.DateTime date);

        /// <summary>
        /// Preparation returns a List of AdvancePaymentCancelItem, and the cancel call takes the
        /// same AdvancePaymentCancel plus the user id.
        /// </summary>
        List<AdvancePaymentCancelItem> AdvancePaymentPrepareCancel(AdvancePaymentCancel data);

        InvoiceCancelResponseData AdvancePaymentCancel(AdvancePaymentCancel data, int userId);

        /// <summary>
        /// Returns a materialized List of VHeMove rows.
        /// </summary>
        List<VHeMove> GetAvailableMoveConnections(GetAvailableMoveConnections model);

        /// <summary>
        /// The two wizard writes take the user id and return a List of PaConnectionData, while
        /// DocumentsLinkHeaderWiz only reads.
        /// </summary>
        List<PaConnectionData> DocumentsLinkWiz(MoveDocumentLinkWiz data, int userId);

        List<PaConnectionData> DocumentsLinkHeaderWizCreate(MoveDocumentLinkHeaderWiz data, int userId);

        List<MoveDocumentLinkHeaderItems> DocumentsLinkHeaderWiz(MoveDocumentLinkHeaderWiz data);

        /// <summary>
        /// Both posting calls take a move key and return MovePostingResponseModel.
        /// </summary>
        MovePostingResponseModel MovePosting(string moveKey);

        MovePostingResponseModel MoveIssuedPosting(string moveKey);

        StatusResponse GetMoveStatus(string moveKey);

        /// <summary>
        /// Returns a List of InvoiceTransferStatistic.
        /// </summary>
        List<InvoiceTransferStatistic> CreatePositiveAndStornoDocCG(InvoiceCreateNewAndCancelData data, int userId);

        IEnumerable<PaLinkDoc> GetLinkedDocuments(string moveKey);

        IEnumerable<MoveTransItem> GetMoveTransItems(string moveKey);

        /// <summary>
        /// The only asynchronous member here; callers must await the Task&lt;bool&gt;.
        /// </summary>
        Task<bool> UpdateFiscDataJsonRS(string acKey, string json);
        IQueryable<THeMove> GetAcKeysForPrint(PrintMultipleRequest data);
        /// <summary>
        /// Returns a new key as a string derived from a docType and a date.
        /// </summary>
        string MoveGetNewKey(string docType, System.DateTime date);
        string GetRefNo(string acKey);
        List<PaMoveAdvancePaymentLinksResponse> AdvancePaymentStornoPreparedData(PaMoveAdvancePaymentLinksRequest data);
        MoveChaPriceClassResponse MoveChaPriceClass(ChangePriceClassRequest data, int userId);
        PagedResultIssuedBills<FiscUnfiscalizedInvoice> GetFiscalTipsOverview(PaMoveListRequest data);
        void MoveChangeVATIn(string ackey);

        AddingMassGatherData AddingMassGather(CopyIdentsRequest data, int userId);

        AcKeyResponseModel CreateSummarySumItems(CreateSummarySumRequest data, int userId);

        /// <summary>
        /// Both fiscal changes return nothing and take the user id.
        /// </summary>
        void ChangePaymentMethodOnFiscInvoice(string ackey, string payMethod, int userId);
        void MoveChangeFiscBuyer(string ackey, string subject, bool changePayMethod, int userId);
        /// <summary>
        /// Takes the whole THeMove rather than an acKey, plus two flags and a Code, and returns an
        /// AcKeyResponseModel.
        /// </summary>
        AcKeyResponseModel MoveSubjectCh(THeMove move, string subject, bool isPrsn3, bool changeThirdPerson, int userId, Code loc);
    }
}
