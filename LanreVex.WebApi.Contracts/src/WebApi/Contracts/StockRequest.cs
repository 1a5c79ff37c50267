/*
 * Extends PagedRequest with filter strings and a nullable date range. TakeAll is bool?, so it can
 * be true, false or unset, and FitlerType and FilterByIdents are free text that nothing here
 * parses.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockRequest : PagedRequest
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Warehouse { get; set; }

        public string Subject { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public string DocType { get; set; }
        public string Ident { get; set; }
        public string SetOfItem { get; set; }
        public string FitlerType { get; set; }
        public string FilterByIdents { get; set; }
        public string EnterSerialNumber { get; set; }
        public string SerialNumber { get; set; }
        public bool? TakeAll { get; set; }
    }
}
