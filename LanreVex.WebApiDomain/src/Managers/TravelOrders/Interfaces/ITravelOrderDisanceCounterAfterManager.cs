/*
 * Declares one lookup that returns KmCounterAfter data for a vehicle identifier string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface ITravelOrderDisanceCounterAfterManager
{
    KmCounterAfter Get(string vehicle);
}
