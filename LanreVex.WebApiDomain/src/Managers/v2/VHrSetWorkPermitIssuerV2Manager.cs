/*
 * Searches work permit issuer rows by issuer code or name.
 */
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrSetWorkPermitIssuerV2Manager : BaseManager<VHrSetWorkPermitIssuer>, IVHrSetWorkPermitIssuerV2Manager
    {
        public VHrSetWorkPermitIssuerV2Manager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers(string searchTerm)
        {
            // An empty or null term returns every row, with no ordering and no limit; otherwise
            // both sides are lowercased so that case is ignored.
            return DbEntitySet
                        .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcIssuer.ToLower().Contains(searchTerm.ToLower()) || x.AcName.ToLower().Contains(searchTerm.ToLower()));
        }
    }
}
