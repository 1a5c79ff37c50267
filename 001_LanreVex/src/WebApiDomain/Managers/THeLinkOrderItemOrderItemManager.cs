/*
 * Returns deferred queries over link rows, filtered by AcKey or by AcLnkKey. Both are explicit
 * interface implementations. Both eagerly load the two navigation properties, so each linked item
 * arrives with its row without extra queries. Both sort by AcKey.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeLinkOrderItemOrderItemManager : BaseManager<THeLinkOrderItemOrderItem>, ITHeLinkOrderItemOrderItemManager
    {
        public THeLinkOrderItemOrderItemManager(PantheonDbContext context) : base(context) { }

        IQueryable<THeLinkOrderItemOrderItem> ITHeLinkOrderItemOrderItemManager.GetByAcKey(string acKey)
        {
            // Every row here shares the same AcKey, so the OrderBy fixes no order among the
            // results.
            return DbEntitySet
                 .Where(x => x.AcKey == acKey)
                  .Include(i => i.AcKeyNavigation)
                        .Include(i => i.AcLnkKeyNavigation)
                 .OrderBy(o => o.AcKey);
        }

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
