/*
 * Exposes status rows through the entity set that BaseManager provides.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeCostDrvStatusManager : BaseManager<THeCostDrvStatus>, ITHeCostDrvStatusManager
    {
        public THeCostDrvStatusManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeCostDrvStatus> Get()
        {
            // Rows with a null or empty status code are left out.
            return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcStatus));
        }
    }
}
