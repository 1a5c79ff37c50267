/*
 * Declares reading a nullable system parameter row and paged account card data for a search.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IGLAccountCardManager
{
    TPaSysParam? GetSysParam();
    PagedResult<AccountCard> GetAccountCardData(AccountCardSearch search);
}
