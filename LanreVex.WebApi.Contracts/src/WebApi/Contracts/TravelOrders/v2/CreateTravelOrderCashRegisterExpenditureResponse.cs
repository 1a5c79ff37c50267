/*
 * Result of a cash register expenditure: the created document's key, number, date, amount and
 * currency, plus flags for nothing to pay and already paid.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderCashRegisterExpenditureResponse
    {
        public string AcKey { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public bool HasNothingToPay { get; set; }
        public bool IsAlreadyPaid { get; set; }
    }
}
