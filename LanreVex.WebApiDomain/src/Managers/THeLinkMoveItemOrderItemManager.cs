/*
 * Reads link rows that tie move items to order items, looked up by either key and loading the
 * related documents and their document types. Three methods run the query and then group the rows
 * in memory so each partner key appears once, keeping the first row of each group. The
 * advance-payment lookup instead returns an unexecuted query.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeLinkMoveItemOrderItemManager : BaseManager<THeLinkMoveItemOrderItem>, ITHeLinkMoveItemOrderItemManager
    {
        public THeLinkMoveItemOrderItemManager(PantheonDbContext context) : base(context) { }

        IEnumerable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetByLinkKey(string id)
        {
            // Grouping by Ackey after ToList leaves one row per linked document: rows with Ackey
            // A, A, B yield two rows.
            return DbEntitySet
                       .Include(i => i.AckeyNavigation)
                        .ThenInclude(t => t.AcDocTypeNavigation)
                       .Where(x => x.Aclnkkey == id).ToList().
                        GroupBy(s => s.Ackey).Select(grp => grp.FirstOrDefault());
        }

        IEnumerable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetByAcKey(string id)
        {
            return DbEntitySet
                .Include(i => i.AckeyNavigation)
                    .ThenInclude(t => t.AcDocTypeNavigation)
                .Include(i => i.AclnkkeyNavigation)
                    .ThenInclude(t => t.AcDocTypeNavigation)
                .Where(x=>x.Ackey==id)
                .AsEnumerable()
                .GroupBy(s => s.Aclnkkey).Select(grp => grp.FirstOrDefault()); ;
        }

        IQueryable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetAdvancePaymentsById(string id)
        {
            // Only rows of type "2" whose linked document type is "A" match, and the navigation
            // null checks drop links without a document type.
            return DbEntitySet
                .Include(i => i.AckeyNavigation)
                .ThenInclude(t => t.AcDocTypeNavigation)
                .Where(x => x.Aclnkkey == id
                && x.Actype == "2"
                && x.AckeyNavigation != null
                && x.AckeyNavigation.AcDocTypeNavigation != null
                && x.AckeyNavigation.AcDocTypeNavigation.AcTypeOfDoc == "A"
                );
        }

        IEnumerable<THeLinkMoveItemOrderItem> ITHeLinkMoveItemOrderItemManager.GetByLinkKeyForCalendarConn(string id) 
        {
            // There is no Include here, so related entities are not eagerly loaded; the result is
            // one row per Ackey among type "1" links.
            return DbEntitySet
                       .Where(x => x.Aclnkkey == id && x.Actype == "1")
                       .AsEnumerable()
                        .GroupBy(s => s.Ackey)
                            .Select(grp => grp.FirstOrDefault());
        }
    }
}
