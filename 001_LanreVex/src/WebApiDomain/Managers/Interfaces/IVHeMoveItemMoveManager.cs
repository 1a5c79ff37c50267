/*
 * Declares one query returning item move rows for the given key.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeMoveItemMoveManager
	{
		IQueryable<VHeMoveItemMove> Get(string ackey);
	}
}
