/*
 * Contract exposing THeSetPayCodes1 rows as an unfiltered queryable for further composition.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetPayCodes1Manager
    {
        IQueryable<THeSetPayCodes1> Get();
    }
}
