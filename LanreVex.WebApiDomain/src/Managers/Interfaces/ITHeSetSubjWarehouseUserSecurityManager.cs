/*
 * Contract returning a THeSetSubj query for a given user id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetSubjWarehouseUserSecurityManager
{
    IQueryable<THeSetSubj> Get(int userId);
}
