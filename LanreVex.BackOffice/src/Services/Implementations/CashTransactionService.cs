using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.CashTransactions;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CashTransactionService : ICashTransactionService
    {
        private const string ApiPath = "v1/cash-transactions";
        // Cash documents are the document types of set "B".
        private const string CashSetOf = "B";

        private readonly IPantheonApiHelper _apiHelper;

        public CashTransactionService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<CashRegDocument> GetDocumentByAcKey(string acKey)
        {
            return await _apiHelper.GetAsync<CashRegDocument>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{acKey}");
        }

        public async Task<IEnumerable<CashRegDocumentItem>> GetItemsAsync(string acKey)
        {
            return await _apiHelper.GetAsync<IEnumerable<CashRegDocumentItem>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/items/{acKey}");
        }

        public async Task<CashRegDocument> Save(CashRegDocument cashReg)
        {
            return await _apiHelper.PostAsync<CashRegDocument>(CurrentUser.PantheonWebApiToken, ApiPath, cashReg);
        }

        public async Task<CashRegDocumentItem> AddItemAsync(CashRegDocumentItem item)
        {
            return await _apiHelper.PostAsync<CashRegDocumentItem>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/items", item);
        }

        public async Task<CashRegDocumentItem> UpdateItemAsync(CashRegDocumentItem item)
        {
            // The API changes no item in place: the old one goes and the new one is added.
            await DeleteItem(item.QId);
            return await AddItemAsync(item);
        }

        public async Task<StatusResponse> Delete(string acKey)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{acKey}");
        }

        public async Task<StatusResponse> DeleteItem(int qId)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/items/{qId}");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDocTypes(string type)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"DocumentType/{CashSetOf}/{type}/lookup-items");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDocTypes(string setOf, string type1, string type2)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"DocumentType/lookup-items/{setOf}/{type1}/{type2}");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPaymentMethods()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/payment-methods");
        }

        public IEnumerable<LookupItemResponse> GetStatuses()
        {
            // The first status is the one a new document starts with.
            return new List<LookupItemResponse>
            {
                new LookupItemResponse("N", Localizer.Loc.NotConfirmed),
                new LookupItemResponse("P", Localizer.Loc.Confirmed)
            };
        }

        public async Task<DataTablesResponse<CashRegisterResponse>> GetCashTransactionsAsync(CashTransactionsRequest pagedRequest, CashTransactionsViewModel filterModel)
        {
            var result = await _apiHelper.GetPagedResponseAsync<CashRegisterResponse>(CurrentUser.PantheonWebApiToken, ApiPath, pagedRequest);
            return DataTablesHelper.GenerateDataTablesResponse(result, filterModel);
        }

        public async Task<DataTablesResponse<CashReportResponse>> GetCashReportAsync(PagedRequest pagedRequest, CashReportViewModel filterModel)
        {
            var result = await _apiHelper.GetPagedResponseAsync<CashReportResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/report", pagedRequest);
            return DataTablesHelper.GenerateDataTablesResponse(result, filterModel);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetCashReceipts(string type, string searchTerm)
        {
            var receipts = await _apiHelper.GetAsync<IEnumerable<CashReceipt>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/cash-receipt?type={type}&searchTerm={System.Uri.EscapeDataString(searchTerm ?? string.Empty)}");
            return receipts?.Select(r => new LookupItemResponse(r.AcCashReceipt, r.AcCashReceipt)) ?? Enumerable.Empty<LookupItemResponse>();
        }
    }
}
