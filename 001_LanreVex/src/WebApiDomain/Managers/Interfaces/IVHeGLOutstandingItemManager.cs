/*
 * Declares paged outstanding-item queries, open or due, both driven by the same search model.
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
