/*
 * Exposes move records as a composable query that callers can filter further.
 */
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApi.Controllers.Poc.Move
{
    public interface IPocMoveManager
    {
        IQueryable<THeMove> Get();
    }
}
