/*
 * Looks up buyer cost-center type rows whose description or caption begins with the search text,
 * sorted by AnNo, and returns the query unexecuted so callers can page or materialize it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers
{
    public class VHeBuyerCostCenterTypeLookupManager : BaseManager<VHeBuyerCostCenterTypeLookup>, IVHeBuyerCostCenterTypeLookupManager
    {
        public VHeBuyerCostCenterTypeLookupManager(PantheonDbContext context) : base(context)
        {}
        /// <summary>
        /// An explicit interface member, so it can only be called through
        /// IVHeBuyerCostCenterTypeLookupManager; a row matches if either field starts with the
        /// search.
        /// </summary>
        IQueryable<VHeBuyerCostCenterTypeLookup> IVHeBuyerCostCenterTypeLookupManager.Get(string search)
        {
            return DbEntitySet
                .Where(x => x.AcDescr.StartsWith(search) || x.AcCaption.StartsWith(search))
                .OrderBy(o => o.AnNo);
        }
    }
}
