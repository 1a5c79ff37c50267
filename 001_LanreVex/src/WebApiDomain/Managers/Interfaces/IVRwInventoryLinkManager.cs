/*
 * Declares paged reading of inventory links, lookup by id, and an inventory delete for a user that
 * returns a string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVRwInventoryLinkManager
	{
		PagedResult<VRwInventoryLink> Get(PaMoveListRequest data);
		VRwInventoryLink GetById(string id);
		string InventoryDelete(InventoryDeleteRequest data, int userId);
	}
}
