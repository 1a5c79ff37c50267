/*
 * Query methods over the link entity set, each returning a deferred IQueryable for callers to
 * compose. They are explicit interface implementations, so they can be called only through the
 * interface. Two methods filter on one key and keep one row per value of the other key. The third
 * loads each row's related record and its document type, then keeps type "2" rows whose document
 * type is "A".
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
    public class THeLinkMoveItemOrderItemManager : BaseManager<THeLinkMoveItemOrderItem>, ITHeLinkMoveItemOrderItemManager
    {
        public THeLinkMoveItemOrderItemManager(PantheonDbContext context) : base(context) { }

        IQueryable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetByLinkKey(string id)
        {
            // For id L1 with rows (L1,K1), (L1,K1) and (L1,K2), the result has one row per
            // distinct Ackey, so two rows. No ordering comes before FirstOrDefault, so which
            // duplicate is kept is not fixed.
            return DbEntitySet.Where(x => x.Aclnkkey == id).GroupBy(s => s.Ackey).Select(grp => grp.FirstOrDefault()); ;
        }

        IQueryable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetByAcKey(string id)
        {
            return DbEntitySet.Where(x => x.Ackey == id).GroupBy(s => s.Aclnkkey).Select(grp => grp.FirstOrDefault()); ;
        }

        IQueryable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetAdvancePaymentsById(string id)
        {
            return DbEntitySet
                .Include(i => i.AckeyNavigation)
                .ThenInclude(t => t.AcDocTypeNavigation)
                .Where(x => x.Aclnkkey == id
                 && x.Actype == "2"
                 && x.AckeyNavigation != null
                 && x.AckeyNavigation.AcDocTypeNavigation != null
                 && x.AckeyNavigation.AcDocTypeNavigation.AcTypeOfDoc == "A");
        }
    }
}
