/*
 * Finds a single fixed-asset base row by its car registration number, limited to rows whose type
 * spec is "C".
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers
{
    public class VHeFaBaseManager : BaseManager<VHeFabase>, IVHeFaBaseManager
    {
        public VHeFaBaseManager(PantheonDbContext context) : base(context)
        {}

        /// <summary>
        /// SingleOrDefault returns null when nothing matches and throws when more than one row
        /// matches.
        /// </summary>
        VHeFabase IVHeFaBaseManager.GetCompanyVehicleByRegistrationNumber(string registrationNumber)
        {
            return this.DbEntitySet.SingleOrDefault(x => x.AcCarRegNo == registrationNumber && x.AcTypeSpec == "C");
        }
    }
}
