/*
 * Exposes the granule table as one unfiltered, unsorted query.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetGranuleManager : BaseManager<TPaSetGranule>, ITPaSetGranuleManager
    {
        public TPaSetGranuleManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaSetGranule> Get()
        {
            return DbEntitySet;
        }
    }
}
