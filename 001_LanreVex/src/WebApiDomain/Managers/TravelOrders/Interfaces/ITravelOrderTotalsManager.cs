/*
 * Declares retrieval of the computed value totals for one travel order key.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
	public interface ITravelOrderTotalsManager
	{
		TrvlValue Get(string acKey);
	}
}
