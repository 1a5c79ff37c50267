/*
 * Searches work permit issuers by issuer code or by name and returns all rows when the search term
 * is null or empty.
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
            // Lower-casing both sides makes the match case-insensitive.
            var x = DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcIssuer.ToLower().Contains(searchTerm.ToLower()) || x.AcName.ToLower().Contains(searchTerm.ToLower()));
            return x;
        }
    }
}
