/*
 * Contract for THeSetFatypes records filtered by a search string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetFatypesManager
{
    IQueryable<THeSetFatypes> GetFiltered(string search);
}
