/*
 * Contract for reading THeLinkMoveItemOrderItem links by link key, by acKey, for advance payments,
 * or for the calendar connection.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeLinkMoveItemOrderItemManager
{
    IEnumerable<THeLinkMoveItemOrderItem> GetByLinkKey(string id);
    IEnumerable<THeLinkMoveItemOrderItem> GetByAcKey(string id);
    /// <summary>
    /// Only this member returns IQueryable; the others return materialised enumerables.
    /// </summary>
    IQueryable<THeLinkMoveItemOrderItem> GetAdvancePaymentsById(string id);
    IEnumerable<THeLinkMoveItemOrderItem> GetByLinkKeyForCalendarConn(string id);
}
