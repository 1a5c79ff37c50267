/*
 * Declares reading the value list of one travel order by its key.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderValuesV2Service
    {
        List<TravelOrderValue> GetTravelOrderValues(string travelOrderAcKey);
    }
}
