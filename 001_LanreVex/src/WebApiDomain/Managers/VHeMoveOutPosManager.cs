/*
 * Fetches one VHeMoveOutPos row whose AcKey equals the given id.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveOutPosManager : BaseManager<VHeMoveOutPos>, IVHeMoveOutPosManager
    {
        public VHeMoveOutPosManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// If no row matches, the result is null; if several rows share the key, SingleOrDefault
        /// throws.
        /// </summary>
        VHeMoveOutPos IVHeMoveOutPosManager.GetById(string id)
        {
            var result = DbEntitySet.SingleOrDefault(x => x.AcKey == id);
            return result;
        }
    }
}
