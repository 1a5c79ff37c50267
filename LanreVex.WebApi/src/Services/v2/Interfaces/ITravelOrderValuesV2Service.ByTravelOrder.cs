/*
 * Lists the values of one travel order by its travelOrderAcKey.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderValuesV2Service
    {
        List<TravelOrderValue> GetTravelOrderValues(string travelOrderAcKey);
    }
}
