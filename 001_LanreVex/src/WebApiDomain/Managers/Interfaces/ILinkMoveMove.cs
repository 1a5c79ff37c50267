/*
 * Declares links between move records: create one, query by either side's key (acKey or acLnkKey),
 * find advance payment links for an invoice, find by both keys, and remove a batch.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ILinkMoveMove
    {
        THeLinkMoveMove Create(THeLinkMoveMove model);
        IQueryable<THeLinkMoveMove> GetMoveCancelByAcKey(string ackey);
        IQueryable<THeLinkMoveMove> GetMoveCancelByAcKeyLnk(string ackeyLnk);
        IEnumerable<THeLinkMoveMove> GetInvoiceAdvancePaymentConnections(string ackey);
        IEnumerable<THeLinkMoveMove> GetByAcKeyAndAcLnkKey(string ackey, string acLnkKey);
        /// <summary>
        /// Removes a whole collection in one call rather than a single link.
        /// </summary>
        void Remove(IEnumerable<THeLinkMoveMove> model);
    }
}
