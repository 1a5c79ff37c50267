/*
 * Looks up buyer type rows whose description or caption begins with the search text, sorted by
 * AnNo; the query is returned without being run.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeBuyerTypeLookupManager : BaseManager<VHeBuyerTypeLookup>, IVHeBuyerTypeLookupManager
    {
        public VHeBuyerTypeLookupManager(PantheonDbContext context) : base(context)
        {}
        /// <summary>
        /// An explicit interface member, so it can only be reached through
        /// IVHeBuyerTypeLookupManager rather than through the class.
        /// </summary>
        IQueryable<VHeBuyerTypeLookup> IVHeBuyerTypeLookupManager.Get(string search)
        {
            return DbEntitySet
                .Where(x => x.AcDescr.StartsWith(search) || x.AcCaption.StartsWith(search))
                .OrderBy(o => o.AnNo);
        }
    }
}
