using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request for advance payment links.
    /// </summary>
    public class PaMoveAdvancePaymentLinksRequest
    {
        /// <summary>
        /// Gets or sets the subject ID.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// Gets or sets the document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the VAT (Value Added Tax) percentage.
        /// </summary>
        public string VAT { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the rate date.
        /// </summary>
        public DateTime? DateRate { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the invoice type.
        /// </summary>
        public string InvoiceType { get; set; }
    }
}
