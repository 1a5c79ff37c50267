/*
 * One advance payment document for linking. It carries key, date, total, paid and selected
 * amounts, each with its tax part. It also holds currency and exchange rates, document references,
 * VAT base, subject and SDC data.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaMoveAdvancePaymentLinksResponse
    {
        public string AcKey { get; set; }
        public DateTime Date { get; set; }
        public decimal Total { get; set; }
        public decimal TotalTax { get; set; }
        public decimal Paid { get; set; }
        public decimal PaidTax { get; set; }
        public decimal Selected { get; set; }
        public decimal SelectedTax { get; set; }
        public string Marked { get; set; }
        public string Doc1 { get; set; }
        public string Doc2 { get; set; }
        public string Currency { get; set; }
        public decimal PriceCurrency { get; set; }
        public decimal ExchangeRateAP { get; set; }
        public decimal ExchangeRateV { get; set; }
        public string CurrencyZap { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// UseDoc1Doc2 and UseDateVatFromInvoice are string values rather than bools.
        /// </summary>
        public string UseDoc1Doc2 { get; set; }
        public string DocTypeAdvOthPerRS { get; set; }
        public decimal VatBase { get; set; }
        public string UseDateVatFromInvoice { get; set; }
        public string Subject { get; set; }
        public string SDC { get; set; }
        public DateTime? SDCTime { get; set; }
        /// <summary>
        /// DateText, SdcTimeText and AcKeyText sit beside Date, SDCTime and AcKey as plain strings.
        /// Nothing here derives them from those values.
        /// </summary>
        public string DateText { get; set; }
        public string SdcTimeText { get; set; }
        public string AcKeyText { get; set; }
    }
}
