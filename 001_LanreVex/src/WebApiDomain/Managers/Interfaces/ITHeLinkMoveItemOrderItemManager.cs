/*
 * Declares THeLinkMoveItemOrderItem queries that each return an IQueryable, one per access path:
 * by link key, by acKey, or for advance payments by id.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeLinkMoveItemOrderItemManager
    {
        IQueryable<THeLinkMoveItemOrderItem> GetByLinkKey(
            string id
            );

         IQueryable<THeLinkMoveItemOrderItem> GetByAcKey(
            string id
            );

        IQueryable<THeLinkMoveItemOrderItem> GetAdvancePaymentsById(
            string id
            );
    }
}
