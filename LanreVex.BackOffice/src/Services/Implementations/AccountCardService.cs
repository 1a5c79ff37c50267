using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class AccountCardService : IAccountCardService
    {
        private readonly IPantheonApiHelper _apiHelper;

        public AccountCardService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<AccountCardSysParam> GetSysParams()
        {
            return await _apiHelper.GetAsync<AccountCardSysParam>(CurrentUser.PantheonWebApiToken, "v1/account-card/sys-params");
        }

        public async Task<DataTablesResponse<AccountCard>> GetPagedAccountCardData(AccountCardFilterModel filterModel)
        {
            var pagedResponse = await _apiHelper.GetPagedResponseAsync<AccountCard>(CurrentUser.PantheonWebApiToken, "v1/account-card", filterModel);
            return DataTablesHelper.GenerateDataTablesResponse(pagedResponse, filterModel);
        }

        public async Task<IEnumerable<SetAccountResponse>> SearchAccounts(string searchTerm)
        {
            return await _apiHelper.PostAsync<IEnumerable<SetAccountResponse>>(CurrentUser.PantheonWebApiToken, "v1/account-card/set-accounts", new SearchRequest { Search = searchTerm });
        }

        public async Task<PaasPrintingErrorResponse> GetAccountCardPAASReport(AccountCardPrintModel model)
        {
            return await _apiHelper.PostAsync<PaasPrintingErrorResponse>(CurrentUser.PantheonWebApiToken, "v1/account-card/AccountCardPAASReport", model);
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDeptsAsync(string search)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, "v1/account-card/deps/lookups?search=" + System.Uri.EscapeDataString(search ?? string.Empty));
        }

        public async Task<IEnumerable<LookupItemResponse>> GetCostDrvsAsync(string search)
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, "v1/account-card/costdrv/lookups?search=" + System.Uri.EscapeDataString(search ?? string.Empty));
        }
    }
}
