/*
 * Looks up order-item-to-order-item link rows by either side's key, loading both linked items.
 * Both methods return an unexecuted query ordered by AcKey, so callers can filter or page further
 * before it reaches the database.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeLinkOrderItemOrderItemManager : BaseManager<THeLinkOrderItemOrderItem>, ITHeLinkOrderItemOrderItemManager
    {
        public THeLinkOrderItemOrderItemManager(PantheonDbContext context) : base(context) { }


        IQueryable<THeLinkOrderItemOrderItem> ITHeLinkOrderItemOrderItemManager.GetByAcKey(string acKey)
        {
            return DbEntitySet
                            .Where(x => x.AcKey == acKey)
                            .Include(i => i.AcKeyNavigation)
                            .Include(i => i.AcLnkKeyNavigation)
                            .OrderBy(o => o.AcKey);
        }

        /// <summary>
        /// Filtering on AcLnkKey returns every row pointing to one target; the AcKey ordering
        /// groups them by source.
        /// </summary>
        IQueryable<THeLinkOrderItemOrderItem> ITHeLinkOrderItemOrderItemManager.GetByAcLnkKey(string acLnkKey)
        {
            return DbEntitySet
                .Where(x => x.AcLnkKey == acLnkKey)
                .Include(i => i.AcKeyNavigation)
                .Include(i => i.AcLnkKeyNavigation)
                .OrderBy(o => o.AcKey);
        }

    }
}
