/*
 * Contract for querying THeLinkMoveItemMoveItem links by id, by acLnkKey with anLnkNo and type, or
 * by acLnkKey and type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeLinkMoveItemMoveItemManager
{
    IQueryable<THeLinkMoveItemMoveItem> GetById(string id);
    /// <summary>
    /// Returns a single link rather than a query, for the summary-document check on the given id.
    /// </summary>
    THeLinkMoveItemMoveItem CheckForSummaryDocByAckey(string id);
    IQueryable<THeLinkMoveItemMoveItem> GetByAcLnkKeyAndAnLnkNo(string acLnkKey, int anLnkNo, string type);
    IQueryable<THeLinkMoveItemMoveItem> GetByAcLnkKeyAndType(string acLnkKey, string type);
}
