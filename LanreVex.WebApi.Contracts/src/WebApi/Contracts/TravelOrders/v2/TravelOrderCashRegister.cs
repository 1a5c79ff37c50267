/*
 * One cash register document of a travel order, with its key, date, document, referent, nullable
 * paid amount, currency, note and document type. It also holds the person's photo, avatar and full
 * name for display.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderCashRegister
    {
        public string AcKey { get; set; }
        public DateTime? Date { get; set; }
        public string Document { get; set; }
        public string Referent { get; set; }
        public decimal? PaidAmount { get; set; }
        public string Currency { get; set; }
        public string Note { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        public string FullName { get; set; }
        public string AcDocType { get; set; }
    }
}
