/*
 * Contract for querying THeSetSubjType records matching a search term.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetSubjTypeManager
{
    IQueryable<THeSetSubjType> Get(string searchTerm);
}
