/*
 * One row of the received-bill list: its key, status, issuer and receiver, each paired with a
 * display text, plus amounts, dates and document details. The raw values and their display texts
 * are separate fields, and the class does not keep them in step.
 */
using System;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillListItemDto
    {
        public string AcKey { get; set; } = string.Empty;
        public string AcKeyDisplay { get; set; } = string.Empty;
        public string? Status { get; set; }
        public string StatusDisplay { get; set; } = string.Empty;
        public string IssuerId { get; set; } = string.Empty;
        public string IssuerDisplay { get; set; } = string.Empty;
        public string ReceiverId { get; set; } = string.Empty;
        public string ReceiverDisplay { get; set; } = string.Empty;
        public decimal Value { get; set; }
        public decimal ForPay { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public DateTime? IssueDate { get; set; }
        public string? Doc1 { get; set; } = string.Empty;
        public string? Doc2 { get; set; } = string.Empty;
        public string? WayOfSale { get; set; } = string.Empty;
        public string? DocType { get; set; } = string.Empty;
        /// <summary>
        /// Price, VAT and PriceWithVAT are set independently; nothing here checks that the third
        /// equals the sum of the first two.
        /// </summary>
        public decimal Price { get; set; }
        public decimal VAT { get; set; }
        public decimal PriceWithVAT { get; set; }
        public string? Driver { get; set; }
        public string? Currency { get; set; } = string.Empty;
        public bool CanceledInvoice { get; set; }
        public decimal CurrencyValue { get; set; }
    }
}
