/*
 * Contract returning a queryable of THeSetSubj rows selected by user id.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetSubjWarehouseUserSecurityManager
    {
        IQueryable<THeSetSubj> Get(int userId);
    }
}
