/*
 * Contract for cash register documents keyed by acKey and their items keyed by qId: the header is
 * loaded, saved and deleted, and items are added, updated, fetched or deleted. Lookups cover
 * document types, payment methods and cash receipts, and paged listings serve transactions and the
 * cash report.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.CashTransactions;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICashTransactionService
    {
        Task<CashRegDocument> GetDocumentByAcKey(string acKey);
        Task<IEnumerable<CashRegDocumentItem>> GetItemsAsync(string acKey);
        Task<CashRegDocument> Save(CashRegDocument cashReg);
        Task<CashRegDocumentItem> AddItemAsync(CashRegDocumentItem item);
        Task<CashRegDocumentItem> UpdateItemAsync(CashRegDocumentItem item);
        Task<StatusResponse> Delete(string acKey);
        Task<StatusResponse> DeleteItem(int qId);
        Task<IEnumerable<LookupItemResponse>> GetDocTypes(string type);
        /// <summary>
        /// Overload of GetDocTypes that takes a set plus two type values instead of one type.
        /// </summary>
        Task<IEnumerable<LookupItemResponse>> GetDocTypes(string setOf, string type1, string type2);
        Task<IEnumerable<LookupItemResponse>> GetPaymentMethods();
        /// <summary>
        /// The only synchronous lookup here; it returns statuses without awaiting.
        /// </summary>
        IEnumerable<LookupItemResponse> GetStatuses();
        Task<DataTablesResponse<CashRegisterResponse>> GetCashTransactionsAsync(CashTransactionsRequest pagedRequest, CashTransactionsViewModel filterModel);
        Task<DataTablesResponse<CashReportResponse>> GetCashReportAsync(PagedRequest pagedRequest, CashReportViewModel filterModel);
        Task<IEnumerable<LookupItemResponse>> GetCashReceipts(string type, string searchTerm);
    }
}
