/*
 * Contract exposing THeSetPayCodes23 rows as an unfiltered queryable for further composition.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetPayCodes23Manager
    {
        IQueryable<THeSetPayCodes23> Get();
    }
}
