/*
 * Reads and adds rows of the THeLinkMoveMove link table. The methods are explicit interface
 * implementations, so they can only be reached through ILinkMoveMove. Rows are selected by key or
 * linked key together with an Actype code.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Data.Common;
using System.Dynamic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class LinkMoveMove : BaseManager<THeLinkMoveMove>, ILinkMoveMove
    {
        public LinkMoveMove(PantheonDbContext context) : base(context)
        {
        }
        THeLinkMoveMove ILinkMoveMove.Create(THeLinkMoveMove model)
        {
            // Add only tracks the row as added; the insert happens when the context is saved.
            return 
                DbEntitySet.Add(model).Entity;
        }
        // returns connection between movements of type MS and B that are cancellations
        IQueryable<THeLinkMoveMove> ILinkMoveMove.GetMoveCancelByAcKey(string ackey)
        {
            // Loads both linked moves, but only the linked-key side also brings its document type.
            return DbEntitySet
                .Where(x => x.Ackey == ackey && (x.Actype == "MS" || x.Actype == "B"))
                .Include(i => i.AcKeyNavigation)
                .Include(i => i.AclnkkeyNavigation)
                .ThenInclude(t => t.AcDocTypeNavigation);
        }
        IQueryable<THeLinkMoveMove> ILinkMoveMove.GetMoveCancelByAcKeyLnk(string ackeyLnk)
        {
            // Matches on the linked key instead, and here the key side is the one that gets its
            // document type.
            return DbEntitySet
                .Where(x => x.Aclnkkey == ackeyLnk && (x.Actype == "MS" || x.Actype == "B"))
                .Include(i => i.AcKeyNavigation)
                .ThenInclude(t => t.AcDocTypeNavigation)
                .Include(i => i.AclnkkeyNavigation);
        }

        /// <summary>
        /// Typed as IEnumerable, so any LINQ the caller adds to the result runs in memory, not in
        /// SQL.
        /// </summary>
        IEnumerable<THeLinkMoveMove> ILinkMoveMove.GetInvoiceAdvancePaymentConnections(string ackey)
        {
            return DbEntitySet.Where(x => x.Ackey == ackey && x.Actype == "A");
        }

        IEnumerable<THeLinkMoveMove> ILinkMoveMove.GetByAcKeyAndAcLnkKey(string ackey, string acLnkKey)
        {
            return DbEntitySet.Where(x => x.Ackey == ackey && x.Aclnkkey == acLnkKey);
        }
    }
}
