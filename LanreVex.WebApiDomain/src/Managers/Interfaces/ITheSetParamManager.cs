/*
 * Read-only IQueryable access to THeSetParam rows; filtering and execution are left to the caller.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetParamManager
    {
        IQueryable<THeSetParam> Get();
    }
}
