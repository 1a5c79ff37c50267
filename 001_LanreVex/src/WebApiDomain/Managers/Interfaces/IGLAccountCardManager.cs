/*
 * Declares reads of the system parameter record and of paged GL account card data for a search.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IGLAccountCardManager
    {
        TPaSysParam GetSysParam();
        PagedResult<AccountCard> GetAccountCardData(AccountCardSearch search);
    }
}
