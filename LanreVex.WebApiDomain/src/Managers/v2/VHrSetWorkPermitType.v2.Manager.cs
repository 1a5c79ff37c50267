/*
 * Returns work permit entries of one exact type, optionally narrowed by a case-insensitive name
 * search.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrSetWorkPermitTypeV2Manager : BaseManager<VHrSetWorkPermitType>, IVHrSetWorkPermitTypeV2Manager
    {
        public VHrSetWorkPermitTypeV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type, string searchTerm)
        {
            // The type must always match; only a null or empty search term skips the name test.
            var x = DbEntitySet.Where(x => x.AcType == type && (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));
            return x;
        }
    }
}
