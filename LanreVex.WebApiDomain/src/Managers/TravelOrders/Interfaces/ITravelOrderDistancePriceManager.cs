/*
 * Declares one price-per-distance lookup keyed by a travel order key and an ordinal number.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface ITravelOrderDistancePriceManager
{
    TrvlGetPriceKM Get(string acKey, int ordinalNumber);
}
