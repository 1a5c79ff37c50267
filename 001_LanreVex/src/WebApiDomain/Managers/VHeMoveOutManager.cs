/*
 * Looks up a single VHeMoveOut row by its AcKey.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveOutManager : BaseManager<VHeMoveOut>, IVHeMoveOutManager
    {
        public VHeMoveOutManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// SingleOrDefault returns null when no row has this key and throws when more than one row
        /// does.
        /// </summary>
        VHeMoveOut IVHeMoveOutManager.GetById(string id)
        {
            var result = DbEntitySet.SingleOrDefault(x => x.AcKey == id);
            return result;
        }
    }
}
