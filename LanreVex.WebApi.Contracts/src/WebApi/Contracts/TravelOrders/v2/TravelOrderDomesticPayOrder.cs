/*
 * One domestic pay order of a travel order, with its key and display key and its date, due date
 * and approval date. It also holds a payment purpose, a nullable amount, status, currency and
 * document type.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderDomesticPayOrder
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateDue { get; set; }
        public DateTime? AdDateOfAppr { get; set; }
        public string AcPayPurpose2 { get; set; }
        public decimal? AnAmount { get; set; }
        public string AcStatus { get; set; }
        public string AcCurrency { get; set; }
        public string AcDocType { get; set; }
    }
}
