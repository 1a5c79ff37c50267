/*
 * Asks to renumber the items of the travel order given by Key. Each RenumberItem pairs an item's
 * old position with its new one.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders
{
    public class TravelOrderRenumberRequest
    {
        public string Key { get; set; }
        public List<RenumberItem> RenumberedItems { get; set; }
    }

    public class RenumberItem
    {
        public int NewPosition { get; set; }
        public int OldPosition { get; set; }
    }
}
