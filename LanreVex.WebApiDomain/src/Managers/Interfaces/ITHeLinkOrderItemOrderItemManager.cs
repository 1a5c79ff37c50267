/*
 * Contract for querying THeLinkOrderItemOrderItem links from either side, by acKey or by acLnkKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeLinkOrderItemOrderItemManager
{
    IQueryable<THeLinkOrderItemOrderItem> GetByAcKey(string acKey);
        IQueryable<THeLinkOrderItemOrderItem> GetByAcLnkKey(string acLnkKey);
}
