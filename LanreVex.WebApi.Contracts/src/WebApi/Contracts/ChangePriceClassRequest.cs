/*
 * Holds string identifiers and two dates for a price-class change; both dates are non-nullable, so
 * an omitted value stays DateTime.MinValue.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ChangePriceClassRequest
    {
        public string Type { get; set; }
        public string AcKey { get; set; }
        public string Subject { get; set; }
        public string Warehouse { get; set; }
        public string PriceRate { get; set; }
        public string Currency { get; set; }
        public string RMAKup { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateInv { get; set; }
    }
}
