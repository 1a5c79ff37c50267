using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a paged result of received bills with value totals.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class PagedResultReceivedBills<T>
    {
        /// <summary>
        /// Gets or sets the sum of amounts without VAT.
        /// </summary>
        public decimal SumAmount { get; set; }

        /// <summary>
        /// Gets or sets the sum of VAT.
        /// </summary>
        public decimal SumVat { get; set; }

        /// <summary>
        /// Gets or sets the sum of amounts with VAT.
        /// </summary>
        public decimal SumAmountWithVat { get; set; }

        /// <summary>
        /// Gets or sets the items of the current page.
        /// </summary>
        public IEnumerable<T> Items { get; set; }

        /// <summary>
        /// Gets or sets the total number of items.
        /// </summary>
        public int TotalItems { get; set; }
    }
}
