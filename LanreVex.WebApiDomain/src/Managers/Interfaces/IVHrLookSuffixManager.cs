/*
 * Returns VHrLookSufix rows that match a search string as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrLookSuffixManager
    {
        IQueryable<VHrLookSufix> Get(string search);
    }
}
