/*
 * Bundles string keys and two nullable dates for one request. VAT is a string here, so any
 * arithmetic on it needs parsing first.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaMoveAdvancePaymentLinksRequest
    {
        public string Subject { get; set; }
        public string DocType { get; set; }
        public string AcKey { get; set; }
        public string VAT { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateRate { get; set; }
        public string Type { get; set; }
        public string InvoiceType { get; set; }
    }
}
