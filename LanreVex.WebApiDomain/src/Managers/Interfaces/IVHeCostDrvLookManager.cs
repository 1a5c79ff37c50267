/*
 * Offers two searches over the same search string. One yields ready LookupItemResponse items, and
 * the other yields a composable query of VHeCostDrvLook rows that callers can refine further.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeCostDrvLookManager
    {
        IEnumerable<LookupItemResponse> GetLookups(string search);

        IQueryable<VHeCostDrvLook> Lookup(string search);
    }
}
