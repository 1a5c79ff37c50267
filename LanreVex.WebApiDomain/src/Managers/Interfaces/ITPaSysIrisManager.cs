/*
 * Returns TPaSysIris rows as an IQueryable without parameters, so any filtering is composed by the
 * caller.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysIrisManager
    {
        IQueryable<TPaSysIris> Get();
    }
}
