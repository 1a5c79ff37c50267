/*
 * Takes a PagedRequest and returns TPaSetDocTypePrCh rows as an IQueryable, so callers can add
 * LINQ operators before the query executes.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetDocTypePrChManager
    {
        IQueryable<TPaSetDocTypePrCh> Get(PagedRequest data);
    }
}
