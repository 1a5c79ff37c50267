/*
 * Declares a lookup of the largest KmCounterAfter value recorded for one vehicle.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderDisanceCounterAfterManager
    {
        KmCounterAfter Get(string vehicle);
    }
}
