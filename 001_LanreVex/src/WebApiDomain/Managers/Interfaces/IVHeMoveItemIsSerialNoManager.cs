/*
 * Declares one query returning serial-number inventory rows for the given key.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeMoveItemIsSerialNoManager
	{
		IQueryable<VHeMoveItemIsSerialNo> GetInventoryDataByAcKey(string acKey);
	}
}
