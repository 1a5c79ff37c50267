/*
 * Loads the serial-number movement rows for one document key from the context's
 * VHeMoveItemIsSerialNo set, together with each row's item navigation, in AnNo order.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveItemIsSerialNoManager : BaseManager<VHeMoveItemIsSerialNo>, IVHeMoveItemIsSerialNoManager
    {
        public VHeMoveItemIsSerialNoManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns an unexecuted query, so callers decide whether to page it, count it or
        /// materialize it.
        /// </summary>
        public IQueryable<VHeMoveItemIsSerialNo> GetInventoryDataByAcKey(string acKey)
        {
            return Context.VHeMoveItemIsSerialNo.Where(x => x.AcKey == acKey).Include(i => i.AcIdentNavigation).OrderBy(o => o.AnNo);
        }

    }
}
