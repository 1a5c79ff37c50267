/*
 * Prefix lookup of buyer types: a row matches when its description or caption starts with the
 * search text, and results are ordered by AnNo. Get can only be called through the interface.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeBuyerTypeLookupManager : BaseManager<VHeBuyerTypeLookup>, IVHeBuyerTypeLookupManager
    {
        public VHeBuyerTypeLookupManager(PantheonDbContext context) : base(context)
        {

        }
        IQueryable<VHeBuyerTypeLookup> IVHeBuyerTypeLookupManager.Get(string search)
        {
            return DbEntitySet.Where(x => x.AcDescr.StartsWith(search) || x.AcCaption.StartsWith(search)).OrderBy(o => o.AnNo);
        }

    }
}
