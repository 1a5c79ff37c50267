/*
 * Returns a TrvlGetPriceKM for a travel order acKey and an ordinalNumber position.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderDistancePriceManager
    {
        TrvlGetPriceKM Get(string acKey, int ordinalNumber);
    }
}
