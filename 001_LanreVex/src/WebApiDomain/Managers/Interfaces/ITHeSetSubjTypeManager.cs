/*
 * Contract exposing THeSetSubjType rows as a queryable filtered by a search term.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjTypeManager
    {
        IQueryable<THeSetSubjType> Get(string searchTerm);
    }
}
