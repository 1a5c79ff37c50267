/*
 * Lists work permit names of one type, optionally narrowed by name.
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
            // The type has to match exactly even when the search term is empty; only the name
            // match ignores case.
            return DbEntitySet
                        .Where(x => x.AcType == type && (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));
        }
    }
}
