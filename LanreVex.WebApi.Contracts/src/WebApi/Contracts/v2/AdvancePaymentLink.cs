/*
 * Holds one advance-payment row as a plain settable record. It has a Marked flag, key and view
 * strings, two document strings with a UseDoc1Doc2 switch, a date, paid and selected amounts each
 * with a tax part, a total, a currency and a VAT base.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class AdvancePaymentLink
    {
        public bool Marked { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Doc1 { get; set; }
        public string Doc2 { get; set; }
        public string DocType { get; set; }
        public bool UseDoc1Doc2 { get; set; }
        public bool UseDateVatFromInvoice { get; set; }
        public DateTime Date { get; set; }
        public decimal Paid { get; set; }
        public decimal PaidTax { get; set; }
        public decimal Selected { get; set; }
        public decimal SelectedTax { get; set; }
        public decimal Total { get; set; }
        public string Currency { get; set; }
        public decimal VatBase { get; set; }
    }
}
