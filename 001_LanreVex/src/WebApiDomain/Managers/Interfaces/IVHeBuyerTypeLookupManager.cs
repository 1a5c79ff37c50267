/*
 * Declares one search-driven query returning buyer type lookup rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeBuyerTypeLookupManager
	{
		IQueryable<VHeBuyerTypeLookup> Get(string search);
	}
}
