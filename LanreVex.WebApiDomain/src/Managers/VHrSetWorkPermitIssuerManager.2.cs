/*
 * Finds a work permit issuer by exact AcIssuer match, returning null if there is none, or exposes
 * all issuers as an unfiltered, unsorted query for callers to refine.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetWorkPermitIssuerManager : BaseManager<VHrSetWorkPermitIssuer>, IVHrSetWorkPermitIssuerManager
    {
        public VHrSetWorkPermitIssuerManager(PantheonDbContext context) : base(context) { }

        public VHrSetWorkPermitIssuer GetByIssuer(string issuer)
        {
            return DbEntitySet.Where(x => x.AcIssuer == issuer).FirstOrDefault();
        }

        public IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers()
        {
            return DbEntitySet;
        }
    }
}
