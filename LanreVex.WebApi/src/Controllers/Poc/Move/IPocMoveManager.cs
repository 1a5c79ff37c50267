/*
 * Declares a source of THeMove records returned as an IQueryable, so callers can add filtering and
 * paging on top.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApi.Controllers.Poc.Move
{
    public interface IPocMoveManager
    {
        IQueryable<THeMove> Get();
    }
}
