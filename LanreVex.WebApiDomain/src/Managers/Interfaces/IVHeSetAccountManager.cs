/*
 * Exposes two composable queries of VHeSetAccount rows, one matched by search text and one matched
 * by type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSetAccountManager
    {
        IQueryable<VHeSetAccount> GetSetAccounts(string search);

        IQueryable<VHeSetAccount> GetSetAccountsByType(string type);
    }
}
