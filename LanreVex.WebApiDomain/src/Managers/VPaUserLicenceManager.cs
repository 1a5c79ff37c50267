using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VPaUserLicenceManager : BaseManager<VPaUserLicence>, IVPaUserLicenceManager
    {
        public VPaUserLicenceManager(PantheonDbContext context) : base(context)
        { }

        public IQueryable<VPaUserLicence> GetUserLicences()
        {
            // The raw SQL limits results to the current database user through the function, and to
            // the SELTATIX division. Only three columns are selected, so the entity mapping must not
            // need any others.
            var userLicenceStrategyOptimized = Context.Set<VPaUserLicence>()
                .FromSqlRaw("select L.acLicence, L.acCodeName, L.acUserId " +
                            "from vPA_UserLicence L " +
                            "join dbo.fPA_UserGetCurrentUserId_ITF() U on U.anUserID = L.anUserID " +
                            "where L.acDivision = 'SELTATIX'");

            return userLicenceStrategyOptimized;
        }
    }
}
