/*
 * Reply shape holding the header, four lists, totals and key in use that TravelOrderAllData also
 * has. It has no constructor, so every member stays null unless set.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.TravelOrders;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderAllDataResponse
    {
        public TravelOrder Header { get; set; }
        public IEnumerable<TravelOrderDistance> Distances { get; set; }
        public IEnumerable<TravelOrderDailyAllow> DailyAllows { get; set; }
        public IEnumerable<TravelOrderExpense> Expenses { get; set; }
        public IEnumerable<TravelOrderAttachment> Attachments { get; set; }
        public TravelOrderTotalsResponse Totals { get; set; }
        public string AcKeyInUse { get; set; }
    }
}
