/*
 * Returns many travel order distances in one list.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderDistancesWithAddressBulkResponse
    {
        public List<TravelOrderDistance> Distances { get; set; }
    }
}
