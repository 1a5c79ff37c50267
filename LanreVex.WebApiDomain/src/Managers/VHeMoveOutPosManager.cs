/*
 * Looks up one VHeMoveOutPos row by AcKey via the interface. SingleOrDefault gives null for no
 * match and throws if several rows share that key.
 */
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveOutPosManager : BaseManager<VHeMoveOutPos>, IVHeMoveOutPosManager
    {
        public VHeMoveOutPosManager(PantheonDbContext context) : base(context) { }
        VHeMoveOutPos IVHeMoveOutPosManager.GetById(string id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcKey == id);
        }
    }
}
