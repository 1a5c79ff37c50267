/*
 * Contract exposing THeSetFatypes rows as a queryable narrowed by a search string.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetFatypesManager
    {
        IQueryable<THeSetFatypes> GetFiltered(string search);
    }
}
