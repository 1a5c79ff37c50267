/*
 * Searches THrSetOccup rows for profession lookup items by a term.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetOccupManager
    {
        IQueryable<THrSetOccup> ProfessionLookupItems(string searchTerm);
    }
}
