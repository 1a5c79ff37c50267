/*
 * Declares THeLinkMoveItemMoveItem queries by id: every link as an IQueryable, or a single record
 * through CheckForSummaryDocByAckey.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeLinkMoveItemMoveItemManager
    {
        IQueryable<THeLinkMoveItemMoveItem> GetById(
            string id
            );
        THeLinkMoveItemMoveItem CheckForSummaryDocByAckey(
            string id
        );
    }
}
