/*
 * Lists the travel orders matched by a transfer filter.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderTransferFilterResponse
    {
        public List<TravelOrderTransferItem> Items { get; set; }
    }
}
