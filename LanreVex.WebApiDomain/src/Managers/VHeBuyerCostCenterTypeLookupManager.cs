/*
 * Prefix lookup of buyer cost center types: a row matches when its description or caption starts
 * with the search text, and results are ordered by AnNo. Get is an explicit interface
 * implementation, reachable only through the interface.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeBuyerCostCenterTypeLookupManager : BaseManager<VHeBuyerCostCenterTypeLookup>, IVHeBuyerCostCenterTypeLookupManager
    {
        public VHeBuyerCostCenterTypeLookupManager(PantheonDbContext context) : base(context)
        {

        }
        IQueryable<VHeBuyerCostCenterTypeLookup> IVHeBuyerCostCenterTypeLookupManager.Get(string search)
        {
            return DbEntitySet.Where(x => x.AcDescr.StartsWith(search) || x.AcCaption.StartsWith(search)).OrderBy(o => o.AnNo);
        }

    }
}
