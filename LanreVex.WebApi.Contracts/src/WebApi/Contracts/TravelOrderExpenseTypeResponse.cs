/*
 * One travel expense type: id, type code, name, not-for-pay and active flags, optional travel
 * type, document type, earning type and account.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderExpenseTypeResponse
    {
        public int AnQId { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
        public bool NotForPay { get; set; }
        public int? TravelType { get; set; }
        public string DocType { get; set; }
        public bool Active { get; set; }
        public string EarningType { get; set; }
        public string Account { get; set; }
    }
}
