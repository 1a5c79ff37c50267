/*
 * One distance with its daily allowances and expenses, plus the document type, worker legislation
 * and currency. It also carries the IsObligDept and IsObligCostDrv flags.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderDistanceData
    {
        public string DocType { get; set; }
        public string WorkerLegislation { get; set; }
        public string Currency { get; set; }
        public bool IsObligDept { get; set; }
        public bool IsObligCostDrv { get; set; }
        public TravelOrderDistance Distance { get; set; }
        public List<TravelOrderDailyAllow> DailyAllows { get; set; }
        public List<TravelOrderExpense> Expenses { get; set; }
    }
}
