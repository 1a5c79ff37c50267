/*
 * Gives read access to the iris item rows as a queryable set that callers can filter or project
 * further.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysIrisItemManager : BaseManager<TPaSysIrisItem>, Interfaces.ITPaSysIrisItemManager
    {
        public TPaSysIrisItemManager(PantheonDbContext context) : base(context) { }

        public IQueryable<TPaSysIrisItem> Get() => DbEntitySet;
    }
}
