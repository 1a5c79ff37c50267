/*
 * Contract exposing THeSetClassProdByAct records as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetClassProdByActManager
{
    IQueryable<THeSetClassProdByAct> Get();
}
