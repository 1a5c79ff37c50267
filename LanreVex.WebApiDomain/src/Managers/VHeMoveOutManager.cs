/*
 * Looks up one VHeMoveOut row by AcKey through the interface. SingleOrDefault returns null when no
 * row matches and throws when more than one row shares the key.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveOutManager : BaseManager<VHeMoveOut>, IVHeMoveOutManager
    {
        public VHeMoveOutManager(PantheonDbContext context) : base(context) { }
        VHeMoveOut IVHeMoveOutManager.GetById(string id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcKey == id);
        }
    }
}
