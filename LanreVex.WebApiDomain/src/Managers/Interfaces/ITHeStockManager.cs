/*
 * Contract exposing THeStock records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeStockManager
{
    IQueryable<THeStock> Get();
}
