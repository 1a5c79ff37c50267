/*
 * Declares THeLinkOrderItemOrderItem queries from either end of the link, by acKey or by acLnkKey,
 * each returning an IQueryable.
 */
using System.Linq;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeLinkOrderItemOrderItemManager
    {
        IQueryable<THeLinkOrderItemOrderItem> GetByAcKey(
            string acKey
            );

        IQueryable<THeLinkOrderItemOrderItem> GetByAcLnkKey(
            string acLnkKey
        );
    }
}
