/*
 * Bundles one travel order distance with sequences of daily allowances and expenses.
 */
using InventoryInventory;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders
{
    public class DistanceViewModel
    {
        public TravelOrderDistance Distance { get; set; }
        public IEnumerable<TravelOrderDailyAllow> DailyAllows { get; set; }
        public IEnumerable<TravelOrderExpense> Expenses { get; set; }
    }
}
