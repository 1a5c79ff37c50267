/*
 * Contract for the account card screen: it loads system parameters, fetches paged card rows for a
 * filter and requests a PAAS print that returns an error response type. It also serves search
 * lookups for accounts, departments and cost drivers.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IAccountCardService
    {
        Task<AccountCardSysParam> GetSysParams();
        Task<DataTablesResponse<AccountCard>> GetPagedAccountCardData(AccountCardFilterModel filterModel);
        Task<IEnumerable<SetAccountResponse>> SearchAccounts(string searchTerm);
        Task<PaasPrintingErrorResponse> GetAccountCardPAASReport(AccountCardPrintModel model);
        Task<IEnumerable<LookupItemResponse>> GetDeptsAsync(string search);
        Task<IEnumerable<LookupItemResponse>> GetCostDrvsAsync(string search);
    }
}
