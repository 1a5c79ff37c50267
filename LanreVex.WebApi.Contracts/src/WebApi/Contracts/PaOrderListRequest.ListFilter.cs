using System;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to get a list of pay orders.
    /// </summary>
    public class PaOrderListRequest : PagedRequest
    {
        /// <summary>
        /// Gets or sets the document type ID.
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// Gets or sets the date from.
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Gets or sets the date to.
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to only show the last ten documents.
        /// </summary>
        public bool OnlyLastTen { get; set; }

        /// <summary>
        /// Gets or sets the order type.
        /// </summary>
        public OrderType OrderType { get; set; }

        /// <summary>
        /// Gets or sets the user ID (document clerk) - only show current user documents.
        /// </summary>
        public int? ShowOnlyUserQid { get; set; }
    }
}
