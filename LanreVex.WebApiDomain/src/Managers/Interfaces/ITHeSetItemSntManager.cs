/*
 * Contract returning all THeSetItemSnt records as an enumerable rather than a query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetItemSntManager
{
    IEnumerable<THeSetItemSnt> Get();
}
