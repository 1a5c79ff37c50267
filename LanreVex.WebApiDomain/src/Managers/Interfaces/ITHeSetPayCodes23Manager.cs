/*
 * Contract exposing THeSetPayCodes23 records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetPayCodes23Manager
{
    IQueryable<THeSetPayCodes23> Get();
}
