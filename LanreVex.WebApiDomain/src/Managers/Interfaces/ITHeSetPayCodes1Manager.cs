/*
 * Contract exposing THeSetPayCodes1 records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetPayCodes1Manager
{
    IQueryable<THeSetPayCodes1> Get();
}
