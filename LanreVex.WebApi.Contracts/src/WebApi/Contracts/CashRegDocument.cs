using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.Helpers;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a cash register document (receipt or disbursement) request.
    /// </summary>
    public class CashRegDocument
    {
        #region PROPERTIES

        /// <summary>
        /// Gets or sets the document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the document key for display.
        /// </summary>
        public string AcKeyView { get; set; }

        /// <summary>
        /// Gets a value indicating whether this is a new document.
        /// </summary>
        public bool IsNew => string.IsNullOrEmpty(AcKey);

        /// <summary>
        /// Gets or sets the value (amount to pay).
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// Gets or sets the refund amount.
        /// </summary>
        public decimal Refund { get; set; }

        /// <summary>
        /// Gets or sets the paid amount as a decimal.
        /// </summary>
        public decimal Paid { get; set; }

        /// <summary>
        /// Gets or sets the paid amount as a string.
        /// </summary>
        public string PaidString { get => Paid.ToString("N2"); set => Paid = CastingHelper.StringToDecimal(value); }

        /// <summary>
        /// Gets or sets the document type ('P' - Receipt, 'I' - Disbursement).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the document type ID.
        /// </summary>
        public string DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the status of the document.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the date of the document.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the subject ID.
        /// </summary>
        public string SubjectId { get; set; }

        /// <summary>
        /// Gets or sets the payment method ID.
        /// </summary>
        public string PaymentMethodId { get; set; }

        /// <summary>
        /// Gets or sets the payment method name.
        /// </summary>
        public string PaymentMethod { get; set; }

        /// <summary>
        /// Gets or sets the name of the subject.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets the clerk ID.
        /// </summary>
        public int? ClerkId { get; set; }

        /// <summary>
        /// Gets or sets the clerk name.
        /// </summary>
        public string Clerk { get; set; }

        /// <summary>
        /// Gets or sets the first document reference.
        /// </summary>
        public string Doc1 { get; set; }

        /// <summary>
        /// Gets or sets the date of the first document reference.
        /// </summary>
        public DateTime? DateDoc1 { get; set; }

        /// <summary>
        /// Gets or sets the second document reference.
        /// </summary>
        public string Doc2 { get; set; }

        /// <summary>
        /// Gets or sets the date of the second document reference.
        /// </summary>
        public DateTime? DateDoc2 { get; set; }

        /// <summary>
        /// Gets or sets the collection of document items.
        /// </summary>
        public IEnumerable<CashRegDocumentItem> Items { get; set; }

        /// <summary>
        /// Gets or sets the subject address.
        /// </summary>
        public string SubjectAddress { get; set; }

        /// <summary>
        /// Gets or sets the subject postal code.
        /// </summary>
        public string SubjectPost { get; set; }

        /// <summary>
        /// Gets or sets the subject city.
        /// </summary>
        public string SubjectCity { get; set; }

        /// <summary>
        /// Gets or sets the identification for DDV.
        /// </summary>
        public string IdForDDV { get; set; }

        /// <summary>
        /// Gets or sets the previous document key (for navigation).
        /// </summary>
        public string PrevAcKey { get; set; }

        /// <summary>
        /// Gets or sets the next document key (for navigation).
        /// </summary>
        public string NextAcKey { get; set; }

        /// <summary>
        /// Gets or sets the linked move cash register documents.
        /// </summary>
        public List<PaMove> LinkMoveCashReg { get; set; }

        /// <summary>
        /// Gets or sets the linked cash register documents.
        /// </summary>
        public List<PaMove> LinkCashReg { get; set; }

        /// <summary>
        /// Gets or sets the linked wholesale documents.
        /// </summary>
        public List<PaMove> LinkWholesale { get; set; }

        /// <summary>
        /// Gets or sets the linked travel order documents.
        /// </summary>
        public List<PaMove> LinkTravelOrder { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a cash register document item.
    /// </summary>
    public class CashRegDocumentItem
    {
        /// <summary>
        /// Gets or sets the document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the version of the document.
        /// </summary>
        public int QId { get; set; }

        /// <summary>
        /// Gets or sets the ordinal number.
        /// </summary>
        public int OrdinalNumber { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the link document key.
        /// </summary>
        public string LinkDocumentKey { get; set; }

        /// <summary>
        /// Gets or sets the link key.
        /// </summary>
        public string LinkKey { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the amount as a string.
        /// </summary>
        public string AmountString { get => Amount.ToString("N2"); set => Amount = Amount == 0 ? CastingHelper.StringToDecimal(value) : Amount; }

        /// <summary>
        /// Gets or sets the payment method ID.
        /// </summary>
        public string PaymentMethodId { get; set; }

        /// <summary>
        /// Gets or sets the payment method name.
        /// </summary>
        public string PaymentMethod { get; set; }

    }
}
