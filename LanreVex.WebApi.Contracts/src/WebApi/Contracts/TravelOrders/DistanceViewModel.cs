/*
 * Groups one travel order distance with its daily allowances and expenses. Both collections stay
 * null until a caller assigns them.
 */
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
