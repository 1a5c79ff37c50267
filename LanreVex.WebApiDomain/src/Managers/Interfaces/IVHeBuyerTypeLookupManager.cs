/*
 * Exposes a search-string lookup that returns a composable query of VHeBuyerTypeLookup rows.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeBuyerTypeLookupManager
    {
        IQueryable<VHeBuyerTypeLookup> Get(string search);
    }
}
