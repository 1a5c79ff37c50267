/*
 * Declares one query returning all travel order note setting rows.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
	public interface ITravelOrderNotesManager
	{
		IQueryable<tHRSetTrvlNotes> Get();
	}
}
