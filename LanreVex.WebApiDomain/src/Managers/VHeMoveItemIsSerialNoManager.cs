/*
 * Returns the serial-number move items of one AcKey with AcIdentNavigation loaded, ordered by
 * AnNo. The query reads Context.VHeMoveItemIsSerialNo directly and stays deferred until it is
 * enumerated.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveItemIsSerialNoManager : BaseManager<VHeMoveItemIsSerialNo>, IVHeMoveItemIsSerialNoManager
    {
        public VHeMoveItemIsSerialNoManager(PantheonDbContext context) : base(context) { }
        public IQueryable<VHeMoveItemIsSerialNo> GetInventoryDataByAcKey(string acKey)
        {
            return Context.VHeMoveItemIsSerialNo
                .Where(x => x.AcKey == acKey).Include(i => i.AcIdentNavigation)
                .OrderBy(o => o.AnNo);
        }
    }
}
