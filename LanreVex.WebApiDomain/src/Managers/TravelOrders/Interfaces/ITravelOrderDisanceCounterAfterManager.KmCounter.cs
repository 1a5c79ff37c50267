/*
 * Maps a vehicle string to a single KmCounterAfter result for travel orders.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderDisanceCounterAfterManager
    {
        KmCounterAfter Get(string vehicle);
    }
}
