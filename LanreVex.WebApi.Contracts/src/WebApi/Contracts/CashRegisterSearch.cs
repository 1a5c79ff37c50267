using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a cash register search request.
    /// </summary>
    public class CashRegisterSearch : PagedRequest
    {
        /// <summary>
        /// Gets or sets the date from.
        /// </summary>
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Gets or sets the date to.
        /// </summary>
        public DateTime DateTo { get; set; }

        /// <summary>
        /// Gets or sets the subject ID.
        /// </summary>
        public string SubjectId { get; set; }

        /// <summary>
        /// Gets or sets the document types.
        /// </summary>
        public IEnumerable<string> DocumentTypes { get; set; }

        /// <summary>
        /// Gets or sets the payment methods.
        /// </summary>
        public IEnumerable<string> PaymentMethods { get; set; }

        /// <summary>
        /// Gets or sets the payment method.
        /// </summary>
        public string PaymentMethod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to only show my documents.
        /// </summary>
        public bool OnlyMyDocuments { get; set; }

        /// <summary>
        /// Gets or sets the DDW (Day of Daily Register).
        /// </summary>
        public int? DDW { get; set; }

        /// <summary>
        /// Gets or sets the confirmed status.
        /// </summary>
        public string StatusConfirmed { get; set; }

        /// <summary>
        /// Gets or sets the not confirmed status.
        /// </summary>
        public string StatusNotConfirmed { get; set; }

        /// <summary>
        /// Gets or sets the date format.
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to select last ten documents.
        /// </summary>
        public bool SelectLastTen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to select today's documents.
        /// </summary>
        public bool SelectToday { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to select last month's documents.
        /// </summary>
        public bool SelectLastMonth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to select last quarter's documents.
        /// </summary>
        public bool SelectLastQuarter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to select a custom date range.
        /// </summary>
        public bool SelectCustom { get; set; }
    }
}
