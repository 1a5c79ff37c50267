/*
 * Declares one query returning VPxPosxstorno rows filtered by a key.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVPxPosxstornoManager
	{
		IQueryable<VPxPosxstorno> GetFiltered(string acKey);
	}
}
