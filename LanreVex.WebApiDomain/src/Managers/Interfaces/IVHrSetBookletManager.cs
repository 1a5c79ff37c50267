/*
 * Returns VHrSetBooklet lookup rows as a composable query; the search term defaults to empty.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetBookletManager
    {
        IQueryable<VHrSetBooklet> GetBookletLookupItems(string searchTerm = "");
    }
}
