/*
 * Builds a query for the move-item rows with one AcKey, ordered by AnNo. The query also loads each
 * row's TheSetItemNavigation entity, and it runs only when the caller enumerates it.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Extensions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeMoveItemMoveManager : BaseManager<VHeMoveItemMove>, IVHeMoveItemMoveManager
    {
        public VHeMoveItemMoveManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Because this is an explicit interface implementation, Get can be called only through
        /// IVHeMoveItemMoveManager.
        /// </summary>
        IQueryable<VHeMoveItemMove> IVHeMoveItemMoveManager.Get(string ackey)
        {
            var result = DbEntitySet
                .Where(x => x.AcKey == ackey)
                .Include(i => i.TheSetItemNavigation)
                .OrderBy(o => o.AnNo);

            return result;
        }
    }
}
