/*
 * One position of a cash register document, numbered by OrdinalNumber. It holds an amount and the
 * department, cost center, account and cost type it is booked to. LinkKey and LinkKeyView hold a
 * linked key and its display form. UserIns, TimeIns, UserChg and TimeChg are nullable audit
 * fields.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCashRegisterPosition
    {
        public string AcKey { get; set; }
        public int OrdinalNumber { get; set; }
        public string Name { get; set; }
        public string Document { get; set; }
        public string PaymentMethod { get; set; }
        public string Department { get; set; }
        public string CostCenter { get; set; }
        public decimal Amount { get; set; }
        public string Account { get; set; }
        public string CostType { get; set; }
        public string LinkKey { get; set; }
        public string LinkKeyView { get; set; }
        public int? UserIns { get; set; }
        public DateTime? TimeIns { get; set; }
        public int? UserChg { get; set; }
        public DateTime? TimeChg { get; set; }
    }
}
