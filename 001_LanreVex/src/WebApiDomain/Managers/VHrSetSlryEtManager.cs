/*
 * Offers code and name lookup pairs (AcEt, AcName) from rows whose AcActive is "T", sorted by
 * code. The query runs when the caller enumerates it.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetSlryEtManager : BaseManager<VHrSetSlryEt>, IVHrSetSlryEtManager
    {
        public VHrSetSlryEtManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<LookupItemResponse> GetLookups()
        {
            return DbEntitySet.Where(q => q.AcActive == "T")
                .OrderBy(o => o.AcEt)
                .Select(q => new LookupItemResponse(q.AcEt, q.AcName));
        }
    }
}
