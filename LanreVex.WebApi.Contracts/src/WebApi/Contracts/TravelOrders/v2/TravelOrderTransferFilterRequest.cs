/*
 * Filter for finding travel orders to transfer from a source order. It takes a key range, a
 * worker, document types, and from/to bounds for document, travel and payment dates. Every date
 * bound is nullable and may be left unset.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderTransferFilterRequest
    {
        public string SourceTravelOrderAcKey { get; set; }
        public string AcKeyFrom { get; set; }
        public string AcKeyTo { get; set; }
        public string AcWorker { get; set; }
        public List<string> DocTypes { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        public DateTime? PaymentDateFrom { get; set; }
        public DateTime? PaymentDateTo { get; set; }
    }
}
