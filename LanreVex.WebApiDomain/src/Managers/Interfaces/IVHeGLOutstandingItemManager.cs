/*
 * Exposes two searches driven by the same OustandingItemsSearch model, one named for open items
 * and one for due items. Each returns a PagedResult of OutstandingItem.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeGLOutstandingItemManager
    {
        PagedResult<OutstandingItem> GetOpenOutstandingItems(OustandingItemsSearch search);

        PagedResult<OutstandingItem> GetDueOutstandingItems(OustandingItemsSearch search);
    }
}
