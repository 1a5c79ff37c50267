/*
 * Reads work-permit issuers, either as one row by exact issuer text or as the whole set in an
 * unfiltered query.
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
            // Returns the first row whose AcIssuer equals issuer exactly, or null when none does.
            return DbEntitySet.Where(x => x.AcIssuer == issuer).FirstOrDefault();
        }

        public IQueryable<VHrSetWorkPermitIssuer> GetWorkPermitIssuers()
        {
            return DbEntitySet;
        }
    }
}
