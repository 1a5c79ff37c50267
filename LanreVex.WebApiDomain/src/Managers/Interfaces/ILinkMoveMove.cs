/*
 * Contract over THeLinkMoveMove records: one create, lookups by a key string or a key pair, and
 * batch removal; the two cancel lookups return IQueryable results, the rest plain sequences.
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
        void Remove(IEnumerable<THeLinkMoveMove> model);
    }
}
