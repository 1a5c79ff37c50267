/*
 * Gives read access to granule settings as a queryable set that callers can filter or project
 * further.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetGranuleManager : BaseManager<TPaSetGranule>, Interfaces.ITPaSetGranuleManager
    {
        public TPaSetGranuleManager(PantheonDbContext context) : base(context) { }

        public IQueryable<TPaSetGranule> Get() => DbEntitySet;
    }
}
