/*
 * Holds one row of a grid for moving advance-payment links. It carries the document key and view,
 * the date, and total, paid and selected amounts, each with a tax counterpart. Currency and
 * exchange-rate data and flag-like strings such as Marked and UseDoc1Doc2 sit beside them.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class MoveAdvancePaymentLinksGridModel
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Date { get; set; }
        public decimal Total { get; set; }
        public decimal TotalTax { get; set; }
        public decimal Paid { get; set; }
        public decimal PaidTax { get; set; }
        /// <summary>
        /// Selected and SelectedTax are plain values; nothing here checks them against Total or
        /// Paid.
        /// </summary>
        public decimal Selected { get; set; }
        public decimal SelectedTax { get; set; }
        public string Marked { get; set; }
        public string Doc1 { get; set; }
        public string Doc2 { get; set; }
        public string Currency { get; set; }
        public decimal PriceCurrency { get; set; }
        public decimal ExchangeRateAP { get; set; }
        /// <summary>
        /// Two exchange rates are kept side by side, and this class does no conversion with either.
        /// </summary>
        public decimal ExchangeRateV { get; set; }
        public string CurrencyZap { get; set; }
        public string DocType { get; set; }
        public string UseDoc1Doc2 { get; set; }
        public string DocTypeAdvOthPerRS { get; set; }
        public decimal VatBase { get; set; }
        public string UseDateVatFromInvoice { get; set; }
        public string Subject { get; set; }
        public string SDC { get; set; }
        public string SDCTime { get; set; }
    }
}
