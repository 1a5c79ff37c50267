/*
 * Flat row for another cost item of a travel order. It carries the document key and view key,
 * type, department, worker, dates, confirmation, subject address, cost driver, note, currency
 * flags and rounding. Id is a Guid that defaults to Guid.Empty. Type is nullable, while TrvlType
 * is a non-nullable int that reads zero when unset.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderOtherCostItemValue
    {
        public Guid Id { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string Dept { get; set; }
        public string Worker { get; set; }
        public DateTime? Date { get; set; }
        public string Confrm { get; set; }
        public string Subject { get; set; }
        public string Post { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CostDrv { get; set; }
        public int? Type { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public DateTime? DateCost { get; set; }
        public string NotForPayment { get; set; }
        public string NotInCurrency { get; set; }
        public string Currency { get; set; }
        public double? RoundExpenses { get; set; }
        public string IREK { get; set; }
        public int TrvlType { get; set; }

    }
}
