/*
 * Request to change the way of sale, keyed by AcKey; every field is a string, Author included.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class MoveItemChgWayOfSaleRequest
    {
        public string AcKey { get; set; }
        public string Type { get; set; }
        public string WayOfSale { get; set; }
        public string Author { get; set; }
    }
}
