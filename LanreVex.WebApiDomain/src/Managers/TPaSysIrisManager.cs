/*
 * Gives read access to the iris rows as a queryable set that callers can filter or project
 * further.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysIrisManager : BaseManager<TPaSysIris>, Interfaces.ITPaSysIrisManager
    {
        public TPaSysIrisManager(PantheonDbContext context) : base(context) { }

        public IQueryable<TPaSysIris> Get() => DbEntitySet;
    }
}
