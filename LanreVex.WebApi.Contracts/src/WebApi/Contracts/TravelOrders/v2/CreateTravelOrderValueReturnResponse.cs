/*
 * Result of a value return: the created document's key, number, date, amount and currency, plus a
 * flag and message about an existing value return.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderValueReturnResponse
    {
        public string AcKey { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public bool HasExistingValueReturn { get; set; }
        public string Message { get; set; }
    }
}
