/*
 * Contract returning all THeSetItemSnt records as an enumerable, with no filter parameters.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetItemSntManager
    {
        IEnumerable<THeSetItemSnt> Get();
    }
}
