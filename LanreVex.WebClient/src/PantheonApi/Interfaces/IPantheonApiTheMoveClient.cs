/*
 * Declares an asynchronous client contract in which every member returns a Task and takes a string
 * token as its first argument. The contract holds no credential or session, so each call must be
 * handed one. Most members name an existing document by a string acKey, often with a docType, type
 * or machineName string beside it. List queries take a request object and come back in one of
 * three paged wrappers: PagedResult, PagedResultIssuedBills or PagedResultReceivedBills. The
 * interface keeps no shared state and fixes no order of calls.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiTheMoveClient
    {
        /// <summary>
        /// GetAsync, GetUnconfirmedIssuedBills, GetReceivedBillsAsync, GetPriceChangeListAsync,
        /// GetTransfersAsync, GetAdvancePaymentsAsync and the fiscal overviews all accept the same
        /// PaMoveListRequest type. Their results still come in different wrappers and row types,
        /// such as PagedResult&lt;WholesaleGridData&gt;,
        /// PagedResultIssuedBills&lt;PaUnconfirmedBills&gt; and
        /// PagedResultReceivedBills&lt;PaMove&gt;. A caller can reuse one request shape but cannot
        /// treat the results as one type.
        /// </summary>
        Task<PagedResult<WholesaleGridData>> GetAsync(string token, PaMoveListRequest data);
        /// <summary>
        /// GetInvoiceByIdAsync takes the same (token, acKey) pair but yields PaMoveInvoice instead
        /// of PaMove.
        /// </summary>
        Task<PaMove> GetByIdAsync(string token, string acKey);
        Task<bool> CheckFiscalSalesBookExists(string token, string fiscSalesBookDocNo);
        Task<InvoiceCreateDataResponse> CreateInvoiceAsync(string token, InvoiceCreateData data);
        Task<WholesaleRemoveResponseData> RemoveInvoiceAsync(string token, string acKey);
        Task<InvoiceUpdateResponseData> UpdateInvoiceAsync(string token, InvoiceUpdateData data);
        Task<PaMoveInvoice> GetInvoiceByIdAsync(string token, string acKey);
        /// <summary>
        /// C# does not allow overloads that differ only by return type. This member therefore needs
        /// a name apart from GetInvoiceByIdAsync: both take (token, acKey), but this one returns
        /// InvoiceRedux rather than PaMoveInvoice.
        /// </summary>
        Task<InvoiceRedux> GetInvoiceByIdAsync1(string token, string acKey);
        Task<InvoiceRedux> GetLastInvoiceByDocTypeAsync1(string token, string docType);
        Task<string> GetLastInsertedUnfiscalizedInvoice(string token, string docType);
        Task<InvoiceCancelResponseData> CancelInvoiceAsync(string token, InvoiceCancelData data);
        Task<PagedResultIssuedBills<PaMove>> GetIssuedBillsAsync(string token, IssuedBillsRequest data);
        /// <summary>
        /// GetIssuedBillsDetailedAsync, GetIssuedBillsByItemsAsync and
        /// GetIssuedBillsChronologicallyByCopiesWithFiscNumAsync share IssuedBillsDetailedRequest,
        /// so one request instance can be passed to all three. Each still returns its own row type
        /// inside PagedResultIssuedBills.
        /// </summary>
        Task<PagedResultIssuedBills<PaMoveItem>> GetIssuedBillsDetailedAsync(string token, IssuedBillsDetailedRequest data);
        Task<PagedResultIssuedBills<IssuedBillsByItemsResponse>> GetIssuedBillsByItemsAsync(string token, IssuedBillsDetailedRequest data);
        Task<PagedResultIssuedBills<IssuedBillsByCategoryResponse>> GetIssuedBillsByCategoryAsync(string token, IssuedBillsByCategoryRequest data);
        Task<PagedResultIssuedBills<IssuedBillsByClerkResponse>> GetIssuedBillsByClerkAsync(string token, IssuedBillsByClerkRequest data);
        /// <summary>
        /// isTip and machineName are optional, so FiscalizeInvoice(token, acKey) compiles and
        /// passes false and null. Defaults declared on an interface member apply only when the call
        /// goes through the interface type. Calling an implementing class directly uses that
        /// class's own defaults, or requires the arguments if it declares none.
        /// </summary>
        Task<InvoiceFiscalizationResponse> FiscalizeInvoice(string token, string acKey, bool isTip = false, string machineName = null);
        Task<InvoiceFiscalizationPrintersResponsesResponse> FiscalizationResponse(string token, InvoiceFiscalizationPrintersResponsesRequest model);
        Task<PagedResultIssuedBills<IssuedBillsByPaymentMethodResponse>> GetIssuedBillsByPaymentMethodAsync(string token, IssuedBillsByPaymentMethodRequest data);
        /// <summary>
        /// ignoreCopy is false when omitted. The result is a bare bool, so a caller gets no detail
        /// beyond that flag.
        /// </summary>
        Task<bool> PrintInvoiceAsync(string token, string acKey, bool ignoreCopy = false);
        Task<PagedResultIssuedBills<PaBillsChronologicallyByCopies>> GetIssuedBillsChronologicallyByCopiesWithFiscNumAsync(string token, IssuedBillsDetailedRequest data);
        Task<PagedResultIssuedBills<PaUnconfirmedBills>> GetUnconfirmedIssuedBills(string token, PaMoveListRequest data);
        /// <summary>
        /// Both batch variants return a List of the same InvoiceFiscalizationResponse type that
        /// FiscalizeInvoice returns singly. FiscalizeAllUnconfirmedInvoices takes only the token,
        /// so the caller passes no selection of documents to it.
        /// </summary>
        Task<List<InvoiceFiscalizationResponse>> FiscalizeInvoices(string token, BillsFiscalizationData data);
        Task<List<InvoiceFiscalizationResponse>> FiscalizeAllUnconfirmedInvoices(string token);
        Task<List<PaMove>> GetMovesForDocType(string token, string docType);
        Task<List<PaMove>> GetFilteredMovesForDocType(string token, string docType, string search);
        Task<PagedResultReceivedBills<PaMove>> GetReceivedBillsAsync(string token, PaMoveListRequest data);
        Task<InvoiceCreateDataResponse> CreateReceivedBillAsync(string token, ReceivedBillUpdateData data);
        Task<InvoiceUpdateResponseData> UpdateReceivedBillAsync(string token, ReceivedBillUpdateData data);
        Task<PagedResult<PaMove>> GetPriceChangeListAsync(string token, PaMoveListRequest data);
        Task<string> CreatePriceChangeDoc(string token, CreatePriceChangeRequest data);
        Task<IsPriceChangeValidResponse> IsPriceChangeValid(string token, string acKey);
        Task<bool> ConfirmPriceChange(string token, GetByIdRequest data);
        Task<bool> InventoryState(string token, InventoryStateRequest data);
        Task<InventoryConfirmResponse> ConfirmInventory(string token, ConfirmInventoryRequest data);
        /// <summary>
        /// PrinterCut, XReport, PReport, ZReport, FiscalPrinterDeposit and FiscalPrinterOpenDrawer
        /// each take a docType and a machineName on every call and return FiscalPrinterResponse.
        /// GetDocTypeSupportedMethods takes the same pair of strings.
        /// </summary>
        Task<FiscalPrinterResponse> PrinterCut(string token, string docType, string machineName);
        Task<FiscalPrinterResponse> XReport(string token, string docType, string machineName);
        /// <summary>
        /// DateTime is written as System.DateTime because this file imports System.Threading.Tasks
        /// and System.Collections.Generic but not System. Nothing in the signature requires
        /// dateFrom to come before dateTo.
        /// </summary>
        Task<FiscalPrinterResponse> PReport(string token, string docType, System.DateTime dateFrom, System.DateTime dateTo, string machineName);
        Task<FiscalPrinterResponse> ZReport(string token, string docType, string machineName);
        /// <summary>
        /// amount is a decimal, so a value such as 10.10 keeps its exact base-10 digits instead of
        /// binary floating-point rounding.
        /// </summary>
        Task<FiscalPrinterResponse> FiscalPrinterDeposit(string token, string docType, decimal amount, string machineName);
        Task<FiscalPrinterResponse> FiscalPrinterOpenDrawer(string token, string docType, string machineName);
        Task<DocTypeSupportedMethods> GetDocTypeSupportedMethods(string token, string docType, string machineName);
        Task<StatusResponse> ApproveAsync(string token, string acKey);
        /// <summary>
        /// anNo is an int?, so callers may pass null, and type is a plain string that the compiler
        /// does not restrict to any set of values.
        /// </summary>
        Task<CanDeleteResponse> InvoiceCheckForDelete(string token, string acKey, string type, int? anNo);
        Task<PagedResult<PaMove>> GetTransfersAsync(string token, PaMoveListRequest data);
        Task<CashRegCalcPayedResponse> CashRegCalcPayed(string token, string acKey, string type);
        Task<CashRegCreFromMoveResponse> CashRegCreFromMove(string token, CashRegCreFromMoveRequest data);
        Task<CommissionPrepareResponse> CommissionCheckPrepareData(string token, CommissionCheckData data);
        Task<CommissionCreateResponse> CommissionCheckCreate(string token, CommissionCheckData data);
        Task<MoveGetOutSumResponse> CheckForMoveTaxReverseItems(string token, MoveGetOutSumRequest data);
        Task<MoveGetInSumResponse> CheckForReceivedBillTaxReverseItems(string token, MoveGetInSumRequest data);

        Task<PagedResult<PaMove>> GetAdvancePaymentsAsync(string token, PaMoveListRequest data);
        Task<AdvancePaymentCreateResponse> CreateAdvancePaymentAsync(string token, AdvancePaymentCreateRequest data);
        Task<List<PaLinkMoveItemOrderItem>> GetAdvancePaymentsForOrderAsync(string token, string acKey);
        Task<List<PaMoveAdvancePaymentLinksResponse>> MoveAdvancePaymentLinksAsync(string token, PaMoveAdvancePaymentLinksRequest data);
        /// <summary>
        /// MovePrePayOpen returns a bare decimal rather than a response object, so no status or
        /// message travels with the number.
        /// </summary>
        Task<decimal> MovePrePayOpen(string token, string acKey);
        Task<PaAdvancePaymentConfirmationResponse> AdvancePaymentConfirmation(string token, PaAdvancePaymentConfirmation data);

        /// <summary>
        /// ChangeMoveCurrency, RecalculateMoveWithFxRate and RecalculateMovePositions return
        /// MoveGetOutSumResponse, the same type as CheckForMoveTaxReverseItems, so their results
        /// can be handled by one code path.
        /// </summary>
        Task<MoveGetOutSumResponse> ChangeMoveCurrency(string token, ChangeMoveCurrencyRequest data);
        Task<MoveGetOutSumResponse> RecalculateMoveWithFxRate(string token, ChangeInvoiceFxRate model);
        Task<MoveGetOutSumResponse> RecalculateMovePositions(string token, RecalculateMovePositions model);

        /// <summary>
        /// This takes the same InvoiceCancelData and returns the same InvoiceCancelResponseData as
        /// CancelInvoiceAsync; AdvancePaymentCancelAsync also returns that type.
        /// </summary>
        Task<InvoiceCancelResponseData> CancelInvoiceAndCreateCopyAsync(string token, InvoiceCancelData data);
        Task<List<PaCancelInvoiceData>> GetFilteredCancelInvoicesAsync(string token, string search, string moveType);
        Task<PaasPrintingErrorResponse> IssuedInvoicesBillingMEPrint(string token, IssuedInvoiceBillingPrintModel data);
        Task<PaasPrintingErrorResponse> IssuedInvoicesBillingDiffInPricePrint(string token, IssuedInvoiceBillingPrintModel data);
        Task<PaasPrintingErrorResponse> IssuedInvoicesBillingKEP(string token, IssuedInvoiceBillingKEPPrintModel data);
        /// <summary>
        /// checksum, dialogResponse and signature default to null, so a plain call supplies only
        /// acKey, type and fiscalize. When signature is omitted it is null, not an empty byte
        /// array.
        /// </summary>
        Task<PaasPrintingErrorResponse> PAASPrintByAcKeyAndTypeAsync(string token, string acKey, string type, bool fiscalize, string checksum = null, string dialogResponse = null, byte[] signature = null);
        /// <summary>
        /// The order client declares same-named methods with an extra filterSubjectId; these take
        /// only acKey and docType.
        /// </summary>
        Task<string> GetNextAcKey(string token, string acKey, string docType);
        Task<string> GetPrevAcKey(string token, string acKey, string docType);
        Task<PagedResultIssuedBills<FiscUnfiscalizedInvoice>> GetFiscUnfiscalizedListAsync(string token, PaMoveListRequest data);
        Task<PagedResultIssuedBills<FiscalFixDocument>> GetFiscalFixDocumentOverviewAsync(string token, PaMoveListRequest data);
        Task<bool> InvoiceCheckForCashExpenditureOrTransfer(string token, string acKey, string type);
        Task<List<AdvancePaymentCancelItem>> AdvancePaymentPrepareCancelAsync(string token, AdvancePaymentCancel data);
        Task<InvoiceCancelResponseData> AdvancePaymentCancelAsync(string token, AdvancePaymentCancel data);
        Task<List<PaMove>> GetAvailableMoveConnectionsAsync(string token, GetAvailableMoveConnections data);
        Task<List<PaConnectionData>> GetInvoiceAdvancePaymentCancelByAcKeyAsync(string token, string acKey);
        Task<List<PaLinkMoveMove>> GetInvoiceAdvancePaymentConnectionsAsync(string token, string acKey);
        Task<bool> RemoveInvoiceAdvancePaymentConnectionsAsync(string token, string acKey);
        Task<List<PaMove>> GetFilteredAsync(string token, string search);
        Task<List<PaConnectionData>> DocumentsLinkWizAsync(string token, MoveDocumentLinkWiz data);
        Task<List<PaConnectionData>> DocumentsLinkHeaderWizCreateAsync(string token, MoveDocumentLinkHeaderWiz data);
        Task<List<MoveDocumentLinkHeaderItems>> DocumentsLinkHeaderWizAsync(string token, MoveDocumentLinkHeaderWiz data);
        /// <summary>
        /// MovePosting and MoveIssuedPosting have identical parameters and return type. Only the
        /// name separates them, so swapping one call for the other still compiles.
        /// </summary>
        Task<MovePostingResponseModel> MovePosting(string token, string moveAcKey);
        Task<MovePostingResponseModel> MoveIssuedPosting(string token, string moveAcKey);
        Task<StatusResponse> CheckDocType(string token, string moveAcKey);
        Task<StatusResponse> GetMoveStatus(string token, string moveAcKey);
        Task<bool> InvoiceErrorCorrectiveAsync(string token, string acKey);
        Task<List<InvoiceTransferStatistic>> CreatePositiveAndStornoDocCGAsync(string token, InvoiceCreateNewAndCancelData model);
        Task<PaasPrintingErrorResponse> TradeRecordsPrint(string token, IssuedInvoiceBillingPrintModel data);
        Task<InvoiceFiscalizationResponse> GetLpfrFiscalizationData(string token, string acKey);
        Task<bool> LPFRUpdateInvoice(string token, LPFRUpdateInvoiceModel data);
        Task<bool> SaveNote(string token, SaveNoteModel data);
        Task<List<BuyerTypeLookup>> GetBuyerTypeLookup(string token, string search);
        Task<List<BuyerTypeLookup>> GetBuyerCostCenterTypeLookup(string token, string search);
        /// <summary>
        /// GetAcKeysForPrint and SendToDocumentation take the same PrintMultipleRequest. The first
        /// returns a List&lt;PrintMultipleResponse&gt;, the second a single
        /// PaasPrintingErrorResponse.
        /// </summary>
        Task<List<PrintMultipleResponse>> GetAcKeysForPrint(string token, PrintMultipleRequest data);
        Task<PaasPrintingErrorResponse> SendToDocumentation(string token, PrintMultipleRequest data);
        Task<DuplicateResponse> DuplicateInvoice(string token, string acKey);
        Task<List<PaConnectionData>> ConnectWithOldAdvPay(string token, string acKey, string acLnkKey);
        Task<List<PaMoveAdvancePaymentLinksResponse>> AdvancePaymentStornoPreparedData(string token, PaMoveAdvancePaymentLinksRequest data);
        Task<MoveChaPriceClassResponse> MoveChaPriceClass(string token, RecalculateMoveItemsPrices data);
        /// <summary>
        /// GetCEInvoiceData is keyed by an int qid rather than an acKey. SetCEInvoiceData accepts
        /// the same CEInvoiceData type, so a value read here can be passed straight back to the
        /// setter.
        /// </summary>
        Task<CEInvoiceData> GetCEInvoiceData(string token, int qid);
        Task<bool> SetCEInvoiceData(string token, CEInvoiceData data);
        Task<TestClosedVATPeriodResult> TestClosedVATPeriod(string token, DateTimeRequestModel data);
        Task<PagedResultIssuedBills<FiscUnfiscalizedInvoice>> GetFiscalTipsOverview(string token, PaMoveListRequest data);
        Task<bool> MoveChangeVATIn(string token, string acKey);
        Task<AddingMassGatherData> AddingMassGather(string token, CopyIdentsRequest data);
        Task<AcKeyResponseModel> CreateSummarySumItems(string token, CreateSummarySumRequest data);
        /// <summary>
        /// The order client declares GetByDoc1orDoc2 with the same parameters but a
        /// List&lt;PaOrder&gt; result. A class implementing both interfaces must implement at least
        /// one of them explicitly, because C# cannot tell the two apart by return type.
        /// </summary>
        Task<List<PaMove>> GetByDoc1orDoc2(string token, GetBySubjectAndDoc data);
        /// <summary>
        /// payMethod is a plain string, so the compiler does not limit which values a caller can
        /// pass.
        /// </summary>
        Task<bool> ChangePaymentMethodOnFiscInvoice(string token, string acKey, string payMethod);
    }
}
