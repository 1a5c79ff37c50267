/*
 * Exposes a search-string lookup that returns a composable query of VHeBuyerCostCenterTypeLookup
 * rows.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeBuyerCostCenterTypeLookupManager
    {
        IQueryable<VHeBuyerCostCenterTypeLookup> Get(string search);
    }
}
