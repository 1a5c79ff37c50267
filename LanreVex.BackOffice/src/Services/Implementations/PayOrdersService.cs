using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using Code = SELTATIX.Contracts.Enums.Localization.Code;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class PayOrdersService : IPayOrdersService
    {
        private const string ApiPath = "v1/pay-orders";

        private readonly IPantheonApiHelper _apiHelper;
        private readonly IPantheonApiPayOrdersClient _payOrdersClient;

        public PayOrdersService(IPantheonApiHelper apiHelper, IPantheonApiPayOrdersClient payOrdersClient)
        {
            _apiHelper = apiHelper;
            _payOrdersClient = payOrdersClient;
        }

        public async Task<PayOrder> GetDefaultPayOrder()
        {
            return await _apiHelper.GetAsync<PayOrder>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/default");
        }

        public async Task<PayOrder> GetPayOrder(string acKey)
        {
            return await _apiHelper.GetAsync<PayOrder>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{acKey}/acKey");
        }

        public async Task<PayOrder> GetSubjectInfoAsync(string subjectId)
        {
            return await _apiHelper.GetAsync<PayOrder>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/subject-info?subjectId={subjectId}&localization={Localizer.Loc.CurrentLocalization}");
        }

        public async Task<IEnumerable<PayOrderSubjectBankResponse>> GetOurBanksAsync()
        {
            return await _apiHelper.GetAsync<IEnumerable<PayOrderSubjectBankResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/our-banks");
        }

        public async Task<IEnumerable<PayOrderSubjectBankResponse>> GetSubjectBanksAsync(string subjectId)
        {
            return await _apiHelper.GetAsync<IEnumerable<PayOrderSubjectBankResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/subject-banks?subjectId={subjectId}");
        }

        public async Task<DataTablesResponse<PayOrderBankAccountResponse>> GetPayOrdersBankAccountAsync(PagedRequest pagedRequest, PayOrdersGridFilterModel filterModel)
        {
            var result = await _payOrdersClient.GetPayOrdersBankAccountAsync(CurrentUser.PantheonWebApiToken, pagedRequest, filterModel.DocumentType);
            return DataTablesHelper.GenerateDataTablesResponse(result, filterModel);
        }

        public async Task<DataTablesResponse<PayOrderResponse>> GetPayOrdersAsync(PagedRequest pagedRequest, PayOrdersGridFilterModel filterModel)
        {
            var result = await _payOrdersClient.GetPayOrdersAsync(CurrentUser.PantheonWebApiToken, pagedRequest);
            return DataTablesHelper.GenerateDataTablesResponse(result, filterModel);
        }

        public async Task<StatusResponse> ChangeStatusValidateAsync(string[] keys, string status, bool isBackStatus)
        {
            return await _payOrdersClient.ChangeListStatusValidateAsync(CurrentUser.PantheonWebApiToken, new PayOrderChangeListStatus { AcKeys = keys, NextStatus = status });
        }

        public async Task<IEnumerable<PayOrderResponse>> ChangeStatusAsync(string[] keys, string status, bool isBackStatus)
        {
            return await ChangeListStatusAsync(keys, status, isBackStatus);
        }

        public async Task<IEnumerable<PayOrderResponse>> ChangeListStatusAsync(IEnumerable<string> acKeys, string status, bool isBackStatus)
        {
            return await _payOrdersClient.ChangeListStatusAsync(CurrentUser.PantheonWebApiToken, new PayOrderChangeListStatus { AcKeys = acKeys, NextStatus = status });
        }

        public async Task<Dictionary<int, string>> GetBankAccountsAsync()
        {
            var accounts = await _payOrdersClient.GetBankAccountsAsync(CurrentUser.PantheonWebApiToken);
            return accounts?.ToDictionary(a => a.BankNo, a => a.Bank) ?? new Dictionary<int, string>();
        }

        public async Task<IEnumerable<LookupItemResponse>> GetSubjectRefsAsync(string subjectId, int? bankNo, Code localization)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/subject-refs?subjectId={subjectId}&bankNo={bankNo}&localization={localization}");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetOurRefsAsync()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/our-refs");
        }

        public async Task<PayOrderResponse> UpdatePayOrderBankNo(PayOrderChangeBank changeBank)
        {
            return await _payOrdersClient.ChangeBankAsync(CurrentUser.PantheonWebApiToken, changeBank);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPayOrderStatuses()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/po-statuses");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDocTypes(string setOf, string type)
        {
            return await _payOrdersClient.GetDocTypesAsync(CurrentUser.PantheonWebApiToken, setOf, type);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPurposeCodes()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/purpose-codes");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPayCodes23()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/pay-codes-23");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetRefCodes(string search)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/ref-codes?search={System.Uri.EscapeDataString(search ?? string.Empty)}");
        }

        public async Task<PayOrderXmlResponse> GetXml(int bankNo, System.DateTime date)
        {
            return await _apiHelper.GetAsync<PayOrderXmlResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/xml/{bankNo}/{date:yyyy-MM-dd}");
        }

        public async Task<LookupItemResponse> GetCreditorModels(string subjectId, int bankNo)
        {
            return await _apiHelper.GetAsync<LookupItemResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/creditor-models?subjectId={subjectId}&bankNo={bankNo}");
        }

        public async Task<LookupItemResponse> GetDebtorModels(string subjectId, int bankNo)
        {
            return await _apiHelper.GetAsync<LookupItemResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/debtor-models?subjectId={subjectId}&bankNo={bankNo}");
        }

        public async Task<PayOrder> Save(PayOrder payOrder)
        {
            return await _apiHelper.PostAsync<PayOrder>(CurrentUser.PantheonWebApiToken, ApiPath, payOrder);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPayCodes()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/pay-codes");
        }

        public async Task<IEnumerable<LookupItemResponse>> GetPersonalIncome()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/personal-income");
        }

        public async Task<KeyValuePair<PayOrderCreateStatus, string>> AddPayOrderFromMove(string id)
        {
            // A move whose document type makes no pay orders is left alone.
            var docType = await _apiHelper.GetAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/checkdoctype/{id}");
            if (docType?.Status != true)
            {
                return new KeyValuePair<PayOrderCreateStatus, string>(PayOrderCreateStatus.Off, null);
            }

            var payOrder = await _apiHelper.PostAsync<PayOrder>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/move/{id}");
            return payOrder == null
                ? new KeyValuePair<PayOrderCreateStatus, string>(PayOrderCreateStatus.Failure, null)
                : new KeyValuePair<PayOrderCreateStatus, string>(PayOrderCreateStatus.Success, payOrder.AcKey);
        }

        public async Task<PayOrderMoveCheck> CheckIfPayorderExists(string id)
        {
            return await _apiHelper.GetAsync<PayOrderMoveCheck>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/CheckIfMoveIdUsed/{id}");
        }

        public async Task<StatusResponse> DeleteAsync(string acKey)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{acKey}");
        }
    }
}
