/*
 * Input for a travel order final payment. Unlike the expenditure request, it carries no amount
 * field.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderFinalPaymentRequest
    {
        public string DocumentType { get; set; }
        public string Currency { get; set; }
        public DateTime? Date { get; set; }
        public bool? Distributed { get; set; }
    }
}
