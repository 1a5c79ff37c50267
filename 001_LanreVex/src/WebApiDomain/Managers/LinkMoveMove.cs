/*
 * Queries and adds links between two moves, where each row holds a move key, a linked move key and
 * a link type. Create only stages the row in the context, and the lookups return deferred queries.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class LinkMoveMove :
        BaseManager<THeLinkMoveMove>,
        ILinkMoveMove
    {
        public LinkMoveMove(PantheonDbContext context)
            : base(context)
        {
        }

        THeLinkMoveMove
        ILinkMoveMove.Create(THeLinkMoveMove model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        IQueryable<THeLinkMoveMove>
        ILinkMoveMove.GetMoveCancelByAcKey(string ackey)
        {
            // Only links of type "MS" or "B" are returned, and both linked moves are loaded with
            // them.
            return DbEntitySet.Where(x => x.Ackey == ackey && (x.Actype == "MS" || x.Actype == "B"))
            .Include(i => i.AcKeyNavigation)
            .Include(i => i.AclnkkeyNavigation);
        }

        IQueryable<THeLinkMoveMove>
        ILinkMoveMove.GetMoveCancelByAcKeyLnk(string ackeyLnk)
        {
            // This uses the same type filter as GetMoveCancelByAcKey but matches on the linked key
            // instead of the move key.
            return DbEntitySet.Where(x => x.Aclnkkey == ackeyLnk && (x.Actype == "MS" || x.Actype == "B"))
            .Include(i => i.AcKeyNavigation)
            .Include(i => i.AclnkkeyNavigation);
        }

        IEnumerable<THeLinkMoveMove> ILinkMoveMove.GetInvoiceAdvancePaymentConnections(string ackey)
        {
            // Only type "A" links from the given move are returned.
            return DbEntitySet.Where(
                x => x.Ackey == ackey &&
                x.Actype == "A");
        }

        IEnumerable<THeLinkMoveMove> ILinkMoveMove.GetByAcKeyAndAcLnkKey(string ackey, string acLnkKey)
        {
            return DbEntitySet.Where(
                x => x.Ackey == ackey &&
                x.Aclnkkey == acLnkKey);
        }

    }
}
