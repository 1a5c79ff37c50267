/*
 * Filters TMnStorage rows by a search string, returning a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITMnStorageManager
    {
        IQueryable<TMnStorage> GetFiltered(string search);
    }
}
