/*
 * Declares one search-driven query returning buyer cost-center type lookup rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeBuyerCostCenterTypeLookupManager
	{
		IQueryable<VHeBuyerCostCenterTypeLookup> Get(string search);
	}
}
