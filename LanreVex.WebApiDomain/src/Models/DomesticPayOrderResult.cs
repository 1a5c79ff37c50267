/*
 * Flattens one payment order for output: its keys, issue, due and approval dates, purpose, amount,
 * status, currency and document type. The dates and amount are nullable.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class DomesticPayOrderResult
    {
        public string acKey { get; set; }
        public string acKeyView { get; set; }
        public DateTime? adDate { get; set; }
        public DateTime? adDateDue { get; set; }
        public DateTime? adDateOfAppr { get; set; }
        public string acPayPurpose2 { get; set; }
        public decimal? anAmount { get; set; }
        public string acStatus { get; set; }
        public string acCurrency { get; set; }
        public string acDocType { get; set; }
    }
}
