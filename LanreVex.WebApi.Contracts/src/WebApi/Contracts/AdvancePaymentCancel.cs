/*
 * Header-and-rows data contract with no behaviour. AdvancePaymentCancel holds a type, a date, a
 * rate date, an InvoiceCancellation flag and a list of AdvancePaymentCancelItem rows, each with
 * amounts, a nullable date and two text marks.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class AdvancePaymentCancelItem
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string Subject { get; set; }

        public string Currency { get; set; }

        /// <summary>
        /// TotalPrice, Paid, Difference and ForClosing are each set on their own; Difference is not
        /// worked out from the other two here.
        /// </summary>
        public decimal TotalPrice { get; set; }

        public decimal Paid { get; set; }

        public decimal Difference { get; set; }

        public decimal ForClosing { get; set; }

        /// <summary>
        /// Marked and CreateNewDoc are strings, not bools, and nothing here converts them.
        /// </summary>
        public string Marked { get; set; }

        public string CreateNewDoc { get; set; }

        public DateTime? Date { get; set; }
    }

    public class AdvancePaymentCancel
    {
        public string AcKey { get; set; }

        public string DocType { get; set; }

        public string Subject { get; set; }

        public AdvancePaymentType AdvancePaymentType { get; set; }

        public DateTime Date { get; set; }

        public DateTime DateRate { get; set; }

        public bool InvoiceCancellation { get; set; }

        public List<AdvancePaymentCancelItem> CancelItems { get; set; }
    }
}
