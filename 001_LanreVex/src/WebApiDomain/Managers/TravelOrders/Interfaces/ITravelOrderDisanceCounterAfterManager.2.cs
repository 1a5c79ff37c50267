/*
 * Declares retrieval of the kilometre counter-after record for a vehicle.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
	public interface ITravelOrderDisanceCounterAfterManager
	{
		KmCounterAfter Get(string vehicle);
	}
}
