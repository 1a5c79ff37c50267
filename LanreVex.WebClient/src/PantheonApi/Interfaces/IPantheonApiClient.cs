/*
 * Declares asynchronous client contracts, one interface per area: pay orders, payment methods,
 * performed tasks, receipts, posts, person statuses, devices, serial numbers, parameters,
 * settings, sites, storages, subjects, system parameters, reports, tasks, taxes and fiscal
 * devices. Nearly every method takes a token string as its first argument, so the token is
 * supplied on each call rather than held by the contract. A few methods take no token at all.
 * Every member returns a Task wrapping a type from LanreVex.WebApi.Contracts, so callers must
 * await each result.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web.Http;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    /// <summary>
    /// Adding a member to any interface here breaks every class that implements it, so new
    /// operations need a matching implementation in the same change.
    /// </summary>
    public interface IPantheonApiPayOrdersClient
    {
        Task<PagedResult<PayOrderBankAccountResponse>> GetPayOrdersBankAccountAsync(string token, PagedRequest pagedRequest, string docType);
        /// <summary>
        /// Returns a PagedResult built from the caller's PagedRequest. The bank-account variant
        /// above takes the same request plus a docType string.
        /// </summary>
        Task<PagedResult<PayOrderResponse>> GetPayOrdersAsync(string token, PagedRequest pagedRequest);
        Task<PayOrderResponse> ChangeStatusAsync(string token, PayOrderChangeStatus statusChange);
        /// <summary>
        /// Takes the same PayOrderChangeListStatus as ChangeListStatusAsync, but yields one
        /// StatusResponse instead of the changed orders.
        /// </summary>
        Task<StatusResponse> ChangeListStatusValidateAsync(string token, PayOrderChangeListStatus listStatusChange);
        Task<IEnumerable<PayOrderResponse>> ChangeListStatusAsync(string token, PayOrderChangeListStatus listStatusChange);
        Task<IEnumerable<PayOrderBankAccountResponse>> GetBankAccountsAsync(string token);
        Task<PayOrderResponse> ChangeBankAsync(string token, PayOrderChangeBank changeBank);
        Task<IEnumerable<LookupItemResponse>> GetDocTypesAsync(string token, string setOf, string type);
    }

    public interface IPantheonApiPaymentMethodClient
    {
        /// <summary>
        /// GetAsync returns a PagedResult driven by PagedRequest, while the methods below return
        /// plain lists with no paging.
        /// </summary>
        Task<PagedResult<PaPaymentMethod>> GetAsync(string token, PagedRequest data);

        /// <summary>
        /// The default values (null search, false checkFiscalization) are compile-time constants
        /// copied into each call site, so a change to them reaches callers only when those callers
        /// are recompiled.
        /// </summary>
        Task<List<PaPaymentMethod>> GetPaymentMethodsAsync(string token, string search = null, bool checkFiscalization = false);

        Task<List<PaPaymentMethod>> GetPaymentMethodsByDocTypeAsync(string token, string docType, bool checkFiscalization = false);

        Task<PaPaymentMethod> GetByIdAsync(string token, string acPayMethod);

        /// <summary>
        /// Returns a PagedResult even though it takes no PagedRequest, so the caller cannot choose
        /// paging here.
        /// </summary>
        Task<PagedResult<PaPaymentMethod>> GetActivePaymentMethodsAsync(string token);

        Task<bool> ChangeFiscalGroup(string token, PaPaymentMethod payMethod);

        /// <summary>
        /// Creation returns only a string, whereas UpdateAsync below returns the whole
        /// PaPaymentMethod.
        /// </summary>
        Task<string> CreateAsync(string token, PaPaymentMethod paymentMethod);

        Task<PaPaymentMethod> UpdateAsync(string token, PaPaymentMethod paymentMethod);

        /// <summary>
        /// Despite the missing Async suffix this still returns a Task and must be awaited like the
        /// rest.
        /// </summary>
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }

    public interface IPantheonApiPerformedTasksService
    {
        /// <summary>
        /// Each member of this interface takes a path string right after the token, given on every
        /// call.
        /// </summary>
        Task<IEnumerable<PerformedTaskItem>> GetPerformedTasksAsync(string token, string path, PerformedTasksFilterRequest request);

        /// <summary>
        /// Selected items arrive as one string, not a collection, so several ids must share
        /// whatever format the implementation parses.
        /// </summary>
        Task<IEnumerable<PerformedTaskItem>> GetPerformedTasksInvoiceItemsByIdsAsync(string token, string path, string selectedEventInvoiceItems);

        Task<List<PerformedTaskItemModel>> GetServiceItemsAsync(string token, string path);
    
        Task<PerformedTaskItemModel> GetPerformedTaskItemByIdentAsync(string token, string path, string ident);
    
        /// <summary>
        /// SaveChronosItemsAsync takes the same List&lt;PerformedTaskChronosItemModel&gt; type that
        /// GetChronosItemsAsync returns, and reports the outcome as a bool.
        /// </summary>
        Task<bool> SaveChronosItemsAsync(string token, string path, List<PerformedTaskChronosItemModel> items);

        Task<List<PerformedTaskChronosItemModel>> GetChronosItemsAsync(string token, string path);

        Task<bool> UpdateNoteAsync(string token, string path, PerformedTaskNoteUpdateModel model);
    }

    public interface IPantheonApiPosMoveReceiptClient
    {
        /// <summary>
        /// The request and the result are both receipt-specific types, not the shared PagedRequest
        /// and PagedResult.
        /// </summary>
        Task<PagedResultCashReg<PosMoveReceiptListResponse>> GetAsync(string token, PosMoveReceiptListRequest data);
    }

    public interface IPantheonApiPostClient
    {
        Task<List<PaPost>> GetPostsAsync(string token, string search, string country);

        /// <summary>
        /// The first parameter is named pantheonWebApiToken, but it holds the same position as
        /// token in the other methods.
        /// </summary>
        Task<List<PaPost>> GetPostsLookupAsync(string pantheonWebApiToken, string search);

        Task<string> CreateAsync(string token, PaPost post);

        Task<PaPost> UpdateAsync(string token, PaPost post);

        Task<PaPost> GetByIdAsync(string token, GetByIdRequest model);

        Task<PagedResult<PaPost>> GetAsync(string token, PagedRequest data);

        Task<DeleteResponse> Remove(string token, GetByIdRequest model);

        /// <summary>
        /// Looks up by a post string and returns a string rather than a PaPost.
        /// </summary>
        Task<string> GetRegionByPostCode(string token, string post);
        /// <summary>
        /// Takes only the token, with no search or country filter, unlike GetPostsAsync.
        /// </summary>
        Task<List<PaPost>> GetAllAsync(string token);
    }

    public interface IPantheonApiPrsnStatusClient
    {
        Task<List<PaPrsnStatus>> GetAsync(string token);
        Task<List<string>> GetPersonStatusesAsync(string token, string workerId);
        /// <summary>
        /// Receives the whole list of selected statuses for one workerId, the same
        /// List&lt;string&gt; shape that GetPersonStatusesAsync returns.
        /// </summary>
        Task<bool> Update(string token, string workerId, List<string> selectedStatuses);
    }

    public interface IPantheonApiRefPosDeviceClient
    {
        /// <summary>
        /// Filters by an integer siteId and an enabled flag.
        /// </summary>
        Task<List<PaRefPosDevice>> GetAsync(string token, int siteId, bool enabled);

        /// <summary>
        /// The result is bool?, so callers must handle null as well as true and false. There is no
        /// token parameter.
        /// </summary>
        Task<bool?> HasActiveDevicesAsync(int siteId, string type);

        /// <summary>
        /// Like HasActiveDevicesAsync, this and GetAvailableDevicesAsync take no token.
        /// </summary>
        Task<PaRefPosDevice> GetMasterDeviceByType(int siteId, string type);
        Task<List<PaRefPosDevice>> GetAvailableDevicesAsync();
        Task<PaRefPosDevice> DeactivateDevice(string token, string deviceUid);

        /// <summary>
        /// SaveLastActivity also returns bool?, so a null result is possible next to true and
        /// false.
        /// </summary>
        Task<bool?> SaveLastActivity(string token, PaRefPosDeviceLastActivity data);

        Task<PagedResult<PosDevice>> GetAllDevicesAsync(string token, PagedRequest data);

        Task<PosDevice> GetDeviceById(string token, int deviceId);

        /// <summary>
        /// Devices are addressed by an integer deviceId here, but by a string deviceUid in
        /// DeactivateDevice.
        /// </summary>
        Task<bool> ChangeActiveStatus(string token, int deviceId, bool isActive);

        Task<CashRegisterDevice> GetDeviceByDocType(string token, string docType);
        Task<bool> ChangeDeviceCompanyUnitId(string token, PosDevice device);
    }

    public interface IPantheonApiSerialNoClient
    {
        /// <summary>
        /// Most serial-number operations report the outcome as a bool rather than returning the
        /// changed records.
        /// </summary>
        Task<bool> CreateAsync(string token, OrderItemSerialNo orderItemSerial);

        Task<bool> MoveUpdateSerialNo(string token, MoveUpdateSerialNo serialNo);
        Task<bool> SerialNoUpd(string token, MoveUpdateSerialNo serialNo);

        Task<bool> MoveSerialNoAddSales(string token, MoveSerialNoAddSales serialNo);

        Task<bool> DeleteAllForPosition(string token, MoveUpdateSerialNo serialNo);

        Task<bool> DeleteByAcKeyAndSerialNo(string token, MoveUpdateSerialNo serialNo);
        /// <summary>
        /// Unlike the other delete methods, which take a MoveUpdateSerialNo, this one takes acKey,
        /// anNo, type and invoiceType as separate arguments.
        /// </summary>
        Task<bool> DeleteUnusedItemSerials(string token, string acKey,int anNo, string type, string invoiceType);

        /// <summary>
        /// Takes the same acKey and anNo pair, and returns the same List&lt;OrderItemSerialNo&gt;,
        /// as GetInventoryStateByAcKeyAndIdent below.
        /// </summary>
        Task<List<OrderItemSerialNo>> GetByAcKeyAndIdent(string token, string acKey, int anNo);

        Task<List<MoveItemSerialNumber>> GetMoveSerialNumbersByAcKey(string token, string acKey);
        /// <summary>
        /// Shares its GetFreeSerialNumbers input and List&lt;ProductSerialNoFree&gt; output with
        /// StockSerialNoOnDay.
        /// </summary>
        Task<List<ProductSerialNoFree>> GetFreeSerialNumbers(string token, GetFreeSerialNumbers model);

        Task<List<ProductSerialNoFree>> StockSerialNoOnDay(string token, GetFreeSerialNumbers model);

        Task<MoveTestStockResult> MoveTestStock(string token, MoveTestStockRequest model);
        /// <summary>
        /// Takes the same MoveUpdateSerialNo as the update and delete methods, but returns a
        /// SerialNoAutoResponse instead of a bool.
        /// </summary>
        Task<SerialNoAutoResponse> SerialNoAutoEdition(string token, MoveUpdateSerialNo serialNo);
        
        Task<bool> RefreshStockSerialNoOnDay(string token, StockSerialNoOnDay data);

        Task<bool> DeleteIssuedByAcKeyAndSerialNo(string token, MoveUpdateSerialNo data);
        Task<bool> DeleteAllIssuedForPosition(string token, MoveUpdateSerialNo data);

        Task<List<OrderItemSerialNo>> GetInventoryStateByAcKeyAndIdent(string token, string acKey, int anNo);

        Task<bool> InventorySerialNoSearch(string token, string acKey);

    }

    /// <summary>
    /// Each of these parameter interfaces has a single GetAsync that returns one object or list for
    /// the token.
    /// </summary>
    public interface IPantheonApiSetParam2Client
    {
        Task<PaSetParam2> GetAsync(string token);
    }

    public interface IPantheonApiSetParamClient
    {
        Task<PaSetParam> GetAsync(string token);
    }

    public interface IPantheonApiSetPayRefTemplateClient
    {
        Task<List<PaSetPayRefTemplate>> GetAsync(string token);
    }

    public interface IPantheonApiSettingsClient
    {
        /// <summary>
        /// Lookup by name yields an IEnumerable, so a single name may return several settings.
        /// </summary>
        Task<IEnumerable<SELTATIXSetting>> GetSettingsByNameAsync(string token, string name);
        /// <summary>
        /// The filter is a list of SettingsFilterModel entries rather than a PagedRequest, yet the
        /// result is still paged.
        /// </summary>
        Task<PagedResult<SELTATIXSetting>> GetSettingsListAsync(string token, List<SettingsFilterModel> filter);
        Task<SELTATIXSetting> SaveSettingAsync(string token, SELTATIXSetting setting);

        /// <summary>
        /// Takes a list but returns a single SELTATIXSetting, not one result per item saved.
        /// </summary>
        Task<SELTATIXSetting> SaveSettingListAsync(string token, List<SELTATIXSetting> setting);
        
        Task<SELTATIXSetting> DeleteSettingByNameAsync(string token, string name);
        /// <summary>
        /// Defaults are created per integer deviceId.
        /// </summary>
        Task<bool> CreateDefaultSettings(string token, int deviceId);
        Task<List<string>> GetPrinterSettings(string token, CashRegisterDevice device);
        Task<string> GetIdentNo(string token, GetIdentNo request);

        Task<PosSetting> GetPosSettings(string token, string docType, string setting);
        Task<Defaults> GetDefaults(string token);
    }

    public interface IPantheonApiSiteClient
    {
        /// <summary>
        /// The only input is domainName; there is no token parameter.
        /// </summary>
        Task<Site> GetSiteAsync(string domainName);
    }

    public interface IPantheonApiSlryPrepClient
    {
        Task<PagedResult<PaSlryPrep>> GetByWorkerAsync(string token, PagedRequest data);
    }

    public interface IPantheonApiStorageClient
    {
        /// <summary>
        /// The filter defaults to null, so callers may omit it.
        /// </summary>
        Task<List<Storage>> GetAsync(string token, string filter = null);
    }

    public interface IPantheonApiSubjectCisClient
    {
        Task<PaSubjectCis> GetByIdAsync(string token, string id);
        Task<List<PaSubjectCis>> GetAsync(string token);
    }

    public interface IPantheonApiSubjectClient
    {
        /// <summary>
        /// The paged list comes from a PagedRequest, while GetSubjectsAsync below takes only a
        /// search string and returns an unpaged list.
        /// </summary>
        Task<PagedResult<PaSubject>> GetSubjectsListAsync(string token, PagedRequest data);

        Task<List<PaSubject>> GetSubjectsAsync(string token, string search);

        Task<PaSubject> GetByIdAsync(string token, GetByIdRequest model);

        Task<PaSubjectRedux> GetByIdSimple(string token, GetByIdRequest model);

        /// <summary>
        /// Fetches by integer QId, whereas GetByIdAsync takes a GetByIdRequest.
        /// </summary>
        Task<PaSubject> GetByQIdAsync(string token, int QId);

        Task<bool> CheckIfVATExists(string token, VATCheckRequest model);
        Task<PaSubject> GetSubjectWithVAT(string token, VATCheckRequest model);

        Task<PaSubject> Create(string token, PaSubject subject);

        Task<SubjectUpdateResponse> Update(string token, PaSubject subject);

        /// <summary>
        /// These three import methods take the same SubjectImportData and return the same
        /// SubjectsImportSortedData.
        /// </summary>
        Task<SubjectsImportSortedData> SortImportedSubjects(string token, SubjectImportData subjects);
        Task<SubjectsImportSortedData> InsertSubjects(string token, SubjectImportData subjects);

        Task<SubjectsImportSortedData> InsertAndUpdateSubjects(string token, SubjectImportData subjects);

        /// <summary>
        /// stockManageOnly defaults to false; both defaults are compiled into callers.
        /// </summary>
        Task<List<PaSubject>> GetWarehouses(string token, bool stockManageOnly = false, string searchTerm = "");

        Task<List<PaSubject>> GetSeparSalePriceWarehouses(string token);

        /// <summary>
        /// limitToSubjectId is optional and defaults to null.
        /// </summary>
        Task<List<PaSubject>> GetBuyersAsync(string token, string search, string limitToSubjectId = null);

        Task<List<PaSubject>> GetSuppliersAsync(string token, string search);

        Task<List<PaSubject>> GetDepartments(string token);

        Task<SubjectBank> GetSubjectBankWithAnNo(string token, int anNo, string subjectId, string acType);

        Task<List<PaSubject>> GetMunicipalitiesAsync(string token, string search);

        Task<List<PaSubject>> GetFilteredBanks(string token, string search);

        /// <summary>
        /// Takes and returns the same PaCheckSubjectUsage type.
        /// </summary>
        Task<PaCheckSubjectUsage> CheckSubjectUsage(string token, PaCheckSubjectUsage subjects);
        
        Task<string> GetSubjectPdfInfo(string token, SubjectPdfInfo subject);
        
        Task<List<PaSubject>> GetTransferWarehousesAsync(string token);

        Task<DeleteResponse> Remove(string token, GetByIdRequest model);

        /// <summary>
        /// Two routes to bank accounts: by a GetByIdRequest here, or by a SearchRequest in
        /// GetFilteredSubjectBankAccounts.
        /// </summary>
        Task<List<SubjectBank>> GetSubjectBankAccountsAsync(string token, GetByIdRequest model);
        Task<List<SubjectBank>> GetFilteredSubjectBankAccounts(string token, SearchRequest model);

        Task<List<PaSubject>> GetBanksAsync(string token);

        Task<string> GetBankNameByCodeAsync(string token, string code);

        Task<string> FillSubjLumpFieldAsync(string token, GetByIdRequest model);

        Task<string> CheckSubjLumpPeriodsAsync(string token, CheckSubjLumpPeriodsRequest model);
        
        Task<List<SubjectLumpContract>> GetSubjectLumpContractsAsync(string token, GetByIdRequest model);

        Task<PaasPrintingErrorResponse> SubjectsPrint(string token, SubjectPrintRequest data);

        /// <summary>
        /// GetNextId and GetPrevId both take an acKey and return the neighbouring id as a string.
        /// </summary>
        Task<string> GetNextId(string token, string acKey);

        Task<string> GetPrevId(string token, string acKey);

        Task<string> GetGoogleApiKey(string token);

        Task<bool> IsSubjRetailSale(string token, GetByIdRequest model);
        Task<string> GetIdentListByUserAsync(string token, int id);
        Task<SetSubjTrvl> GetTrvlSubjectAsync(string token, string id);
    }

    public interface IPantheonApiSubjectContactClient
    {
        Task<PaSubjectContact> GetByUserIdAsync(string token, int id);

        Task<string> GetUserDeparmentAsync(string token, int id);
    }

    public interface IPantheonApiSubjectNaceClient
    {
        Task<PaSubjectNace> GetByIdAsync(string token, string id);

        Task<List<PaSubjectNace>> GetSubjectsAsync(string token);
    }

    /// <summary>
    /// Neither method in this interface takes a token; userId and db are the only inputs.
    /// </summary>
    public interface IPantheonApiSuperUserClient
    {
        Task<bool> CheckIsBlockade(string userId);

        Task<bool> CheckIsDbUpgrade(string db);
    }

    public interface IPantheonApiSysParamClient
    {
        /// <summary>
        /// Get and GetRsParams return separate parameter types, and the two update methods report
        /// success as a bool.
        /// </summary>
        Task<PaSysParams> Get(string token);

        Task<PaRsParams> GetRsParams(string token);
        Task<bool> UpdateItemSrchSubjCode(string token, ItemSrchSubjCode data);
        Task<bool> UpdateHRFiscData(string token, SysParamFiscData data);
    }
    public interface IPantheonApiSysParamPrimCurrClient
    {
        /// <summary>
        /// Keyed by a DateTime, and the result is returned as a string.
        /// </summary>
        Task<string> GetCalcOperationAsync(string token, DateTime date);
    }

    public interface IPantheonApiTHeSetFillSalesClient
    {
        Task<PaFillSales> GetAsync(string token);
    }

    public interface IPantheonApiTHfSetParamClient
    {
        Task<HfSetParam> Get(string token);
    }

    public interface IPantheonApiTPaReportsClient
    {
        Task<List<string>> GetActiveReportsAsync(string token, ActiveReportsRequest model);

        Task<string> GetLastReportPrintForUserAsync(string token, string printType);

        Task<List<ReportTree>> GetReportTreeForFormAsync(string token, string formName);

        Task<List<ReportTree>> GetReportListByFormNamesAsync(string token, ActiveReportsRequest model);

        Task<PaReport> GetReport(string token, string report);
    }

    public interface IPantheonApiTaskClient
    {
        /// <summary>
        /// Task listing uses the task-specific PaTaskListRequest but still returns a PagedResult.
        /// </summary>
        Task<PagedResult<PaTask>> GetTasksAsync(string token, PaTaskListRequest data);

        Task<PaTask> GetTaskAsync(string token, int id);

        Task<AbsenceTaskVariablesResponse> GetAbsenceTaskVariablesAsync(string token, int workflowInstanceKey);

        Task<PagedResult<PaTask>> GetDocumentTasksAsync(string token, DocumentTaskListRequest data);

        /// <summary>
        /// GetLastOpenTask is looked up by a document acKey, while GetNextTask uses an integer
        /// taskInstanceId.
        /// </summary>
        Task<PaTask> GetLastOpenTask(string token, string documentAcKey);

        Task<PaTask> GetNextTask(string token, int taskInstanceId);

        Task<string> RunTaskActionAsync(string token, TaskActionRequest data);

        Task<bool> RedirectTaskAsync(string token, RedirectTaskRequest data);

        Task<bool> UpdateMetadata(string token, PaTask data);

        Task<PaTask> CheckTaskInstance(string token, int id);

        /// <summary>
        /// Select2Response is written with its full namespace because no using directive here
        /// imports LanreVex.WebApi.Contracts.Common.
        /// </summary>
        Task<IEnumerable<LanreVex.WebApi.Contracts.Common.Select2Response>> UserDropDownValues(string token, string searchTerm);

        Task<PagedResult<TaskChatLog>> GetTaskChatLog(string token, TaskChatLogRequest data);

        Task<List<PaTaskVariable>> GetTaskStatusVariables(string token, int id);

        Task<TaskChatLog> GetTaskChatLogLastEntry(string token, TaskChatLogLastEntryRequest req);

    }

    public interface IPantheonApiTaxClient
    {
        /// <summary>
        /// GetAsync is overloaded: the token-only form returns a full List, and the form with
        /// TaxesListRequest returns a PagedResult.
        /// </summary>
        Task<List<PaTax>> GetAsync(string token);

        Task<PagedResult<PaTax>> GetAsync(string token, TaxesListRequest data);

        Task<List<PaTax>> GetFilteredAsync(string token, string search);

        Task<PaTax> GetByIdAsync(string token, string id);

        /// <summary>
        /// Takes only the token, so the implementation alone decides which rates to update.
        /// </summary>
        Task<UpdateTaxRatesApiResponse> UpdateTaxRatesAsync(string token);

        Task<PaasPrintingErrorResponse> TaxPrint(string token, TaxPrintRequest data);

        Task<string> CreateAsync(string token, PaTax tax);

        Task<PaTax> UpdateAsync(string token, PaTax tax);

        Task<bool> CheckTaxForMultipleTaxRateAsync(string token);

        /// <summary>
        /// Looks up a PaParamTax by a type and a wayOfSale string.
        /// </summary>
        Task<PaParamTax> CheckForTaxSetting(string token, string type, string wayOfSale);

        Task<bool> ChangeTaxPercent(string token, PaTax tax);

        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }

    /// <summary>
    /// Fiscal devices are addressed by integer id. DeleteAsync returns a bool, unlike the Remove
    /// methods elsewhere, which return a DeleteResponse.
    /// </summary>
    public interface IPantheonApiTheFiscDeviceClient
    {
        Task<PagedResult<PaFiscDevice>> GetAsync(string token, PagedRequest data);

        Task<PaFiscDevice> GetByIdAsync(string token, int id);

        Task<PaFiscDevice> UpdateAsync(string token, PaFiscDevice setItem);

        Task<PaFiscDevice> CreateAsync(string token, PaFiscDevice setItem);
        Task<bool> DeleteAsync(string token, int id);
    }

    public interface IPantheonApiTheFiscTemplateClient
    {
        Task<PagedResult<PaFiscTemplate>> GetAsync(string token, PagedRequest data);

        /// <summary>
        /// search defaults to null, so callers may call it with the token alone.
        /// </summary>
        Task<List<PaFiscTemplate>> GetFilteredAsync(string token, string search = null);
    }
}
