/*
 * Exposes the TPaSysIris table as one unfiltered, unsorted query.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSysIrisManager : BaseManager<TPaSysIris>, ITPaSysIrisManager
    {
        public TPaSysIrisManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaSysIris> Get()
        {
            return DbEntitySet;
        }
    }
}
