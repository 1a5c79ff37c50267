/*
 * Input for a travel order value return: document type, currency, and an optional date and amount.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderValueReturnRequest
    {
        public string DocumentType { get; set; }
        public string Currency { get; set; }
        public DateTime? Date { get; set; }
        public decimal? Amount { get; set; }
    }
}
