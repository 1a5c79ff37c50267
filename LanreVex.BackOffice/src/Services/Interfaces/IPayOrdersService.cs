/*
 * Declares the pay-order contract: reading a default order or an existing one by acKey, subject
 * and bank lookups, and grid queries for orders and bank accounts. It also covers status changes,
 * XML export for a bank and date, saving and deleting. Most lookups return LookupItemResponse
 * items, and GetSubjectRefsAsync takes a nullable bank number and a localization Code from the
 * alias above. Status changes come as a validate form that returns one StatusResponse and two
 * apply forms over an array or an enumerable of keys. All three share the status string and the
 * isBackStatus flag.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using Code = SELTATIX.Contracts.Enums.Localization.Code;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IPayOrdersService
    {
        Task<PayOrder> GetDefaultPayOrder();
        Task<PayOrder> GetPayOrder(string acKey);
        Task<PayOrder> GetSubjectInfoAsync(string subjectId);
        Task<IEnumerable<PayOrderSubjectBankResponse>> GetOurBanksAsync();
        Task<IEnumerable<PayOrderSubjectBankResponse>> GetSubjectBanksAsync(string subjectId);
        Task<DataTablesResponse<PayOrderBankAccountResponse>> GetPayOrdersBankAccountAsync(PagedRequest pagedRequest, PayOrdersGridFilterModel filterModel);
        Task<DataTablesResponse<PayOrderResponse>> GetPayOrdersAsync(PagedRequest pagedRequest, PayOrdersGridFilterModel filterModel);
        /// <summary>
        /// Takes the same arguments as ChangeStatusAsync, so a caller can validate a batch of keys
        /// before applying the change.
        /// </summary>
        Task<StatusResponse> ChangeStatusValidateAsync(string[] keys, string status, bool isBackStatus);
        Task<IEnumerable<PayOrderResponse>> ChangeStatusAsync(string[] keys, string status, bool isBackStatus);
        Task<IEnumerable<PayOrderResponse>> ChangeListStatusAsync(IEnumerable<string> acKeys, string status, bool isBackStatus);
        Task<Dictionary<int, string>> GetBankAccountsAsync();
        Task<IEnumerable<LookupItemResponse>> GetSubjectRefsAsync(string subjectId, int? bankNo, Code localization);
        Task<IEnumerable<LookupItemResponse>> GetOurRefsAsync();
        Task<PayOrderResponse> UpdatePayOrderBankNo(PayOrderChangeBank changeBank);
        Task<IEnumerable<LookupItemResponse>> GetPayOrderStatuses();
        Task<IEnumerable<LookupItemResponse>> GetDocTypes(string setOf, string type);
        Task<IEnumerable<LookupItemResponse>> GetPurposeCodes();
        Task<IEnumerable<LookupItemResponse>> GetPayCodes23();
        Task<IEnumerable<LookupItemResponse>> GetRefCodes(string search);
        Task<PayOrderXmlResponse> GetXml(int bankNo, System.DateTime date);
        Task<LookupItemResponse> GetCreditorModels(string subjectId, int bankNo);
        Task<LookupItemResponse> GetDebtorModels(string subjectId, int bankNo);
        Task<PayOrder> Save(PayOrder payOrder);
        Task<IEnumerable<LookupItemResponse>> GetPayCodes();
        Task<IEnumerable<LookupItemResponse>> GetPersonalIncome();
        /// <summary>
        /// Returns a pair of a PayOrderCreateStatus and a string rather than the order itself.
        /// CheckIfPayorderExists takes the same string id.
        /// </summary>
        Task<KeyValuePair<PayOrderCreateStatus, string>> AddPayOrderFromMove(string id);
        Task<PayOrderMoveCheck> CheckIfPayorderExists(string id);
        Task<StatusResponse> DeleteAsync(string acKey);
    }
}
