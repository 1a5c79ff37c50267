/*
 * Exposes the TPaSysIrisItem table as one unfiltered, unsorted query for callers to refine.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysIrisItemManager : BaseManager<TPaSysIrisItem>, ITPaSysIrisItemManager
    {
        public TPaSysIrisItemManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaSysIrisItem> Get()
        {
            return DbEntitySet;
        }
    }
}
