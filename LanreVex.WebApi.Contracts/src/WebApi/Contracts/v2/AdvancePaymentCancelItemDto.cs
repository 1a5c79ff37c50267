/*
 * Carries one row of an advance-payment cancellation list: document keys, subject, currency, four
 * decimal amounts, a nullable date, and flags for marking the row and for creating a new document.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2
{
    public class AdvancePaymentCancelItemDto
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string Subject { get; set; }
        public string Currency { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal Paid { get; set; }
        public decimal Difference { get; set; }
        public decimal ForClosing { get; set; }
        public bool Marked { get; set; }
        public bool CreateNewDoc { get; set; }
        public DateTime? Date { get; set; }
    }
}
