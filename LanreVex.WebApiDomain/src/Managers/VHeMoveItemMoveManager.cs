/*
 * Lists the move items of one AcKey with TheSetItemNavigation eagerly loaded, ordered by AnNo. It
 * is reachable only through the explicit IVHeMoveItemMoveManager implementation, so callers need a
 * reference of that interface type.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveItemMoveManager : BaseManager<VHeMoveItemMove>, IVHeMoveItemMoveManager
    {
        public VHeMoveItemMoveManager(PantheonDbContext context) : base(context) { }
        IQueryable<VHeMoveItemMove> IVHeMoveItemMoveManager.Get(string ackey)
        {
            return DbEntitySet.Where(x => x.AcKey == ackey)
                .Include(i => i.TheSetItemNavigation)
                .OrderBy(o => o.AnNo);
        }
    }
}
