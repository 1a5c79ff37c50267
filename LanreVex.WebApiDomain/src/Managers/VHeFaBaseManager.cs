/*
 * Finds a vehicle by registration number among rows whose AcTypeSpec is C. SingleOrDefault returns
 * null when none match and throws when more than one does. The method can only be called through
 * the interface.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeFaBaseManager : BaseManager<VHeFabase>, IVHeFaBaseManager
    {
        public VHeFaBaseManager(PantheonDbContext context) : base(context)
        {

        }
        VHeFabase IVHeFaBaseManager.GetCompanyVehicleByRegistrationNumber(string registrationNumber)
        {

            return DbEntitySet.SingleOrDefault(x => x.AcCarRegNo == registrationNumber && x.AcTypeSpec == "C");
        }
    }
}
