using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a cash register document (Receipt or Disbursement) response.
    /// </summary>
    public class CashRegisterResponse
    {
        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        public Guid Uid { get; set; }

        /// <summary>
        /// Gets or sets the document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the document key for display.
        /// </summary>
        public string AcKeyView { get; set; }

        /// <summary>
        /// Gets or sets the version of the document.
        /// </summary>
        public int? Qid { get; set; }

        /// <summary>
        /// Gets or sets the document type ID.
        /// </summary>
        public string DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the type of the document ('P' - Receipt, 'I' - Disbursement).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the date of the document.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the subject ID.
        /// </summary>
        public string SubjectId { get; set; }

        /// <summary>
        /// Gets or sets the department.
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// Gets or sets the payment method ID.
        /// </summary>
        public string PaymentMethodId { get; set; }

        /// <summary>
        /// Gets or sets the payment method name.
        /// </summary>
        public string PaymentMethod { get; set; }

        /// <summary>
        /// Gets or sets the value (amount to pay).
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// Gets the receipt value (for receipt documents).
        /// </summary>
        public decimal? ValueReceipt => Type == CashRegDocType.Receipt ? (decimal?)Value : null;

        /// <summary>
        /// Gets the disbursement value (for disbursement documents).
        /// </summary>
        public decimal? ValueDisbursement => Type == CashRegDocType.Disbursement ? (decimal?)Value : null;

        /// <summary>
        /// Gets or sets the amount paid.
        /// </summary>
        public decimal Paid { get; set; }

        /// <summary>
        /// Gets or sets the refund amount.
        /// </summary>
        public decimal Refund { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the document is locked.
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// Gets or sets the status of the document.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        public string StatusText { get; set; }

        /// <summary>
        /// Gets or sets the document year.
        /// </summary>
        public int DocumentYear { get; set; }

        /// <summary>
        /// Gets or sets the document number.
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Gets or sets the clerk ID.
        /// </summary>
        public int ClerkId { get; set; }

        /// <summary>
        /// Gets or sets the clerk name.
        /// </summary>
        public string Clerk { get; set; }
    }
}
