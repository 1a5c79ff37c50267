using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to create a price change document.
    /// </summary>
    public class CreatePriceChangeRequest
    {
        /// <summary>
        /// Gets or sets the date from for source documents.
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Gets or sets the date to for source documents.
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Gets or sets the comma-separated list of source document types.
        /// </summary>
        public string FromDocTypes { get; set; }

        /// <summary>
        /// Gets or sets the price change document type to create.
        /// </summary>
        public string PCDocType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a cancel request.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
