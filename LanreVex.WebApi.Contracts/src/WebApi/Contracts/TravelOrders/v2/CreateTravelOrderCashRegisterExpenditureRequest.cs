/*
 * Input for a cash register expenditure on a travel order. Every field is nullable, so each can be
 * left unset.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderCashRegisterExpenditureRequest
    {
        public string DocumentType { get; set; }
        public string Currency { get; set; }
        public DateTime? Date { get; set; }
        public decimal? Amount { get; set; }
        public bool? Distributed { get; set; }
    }
}
