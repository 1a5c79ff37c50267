/*
 * Paged filter for listing cash register journals by document, move-document, payment and
 * journal-filter type, and by an optional date range.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class CashRegJournalsListRequest : PagedRequest
    {
        public string DocType { get; set; }
        public string MoveDocType { get; set; }
        public string PaymentType { get; set; }
        public string JournalsFilterType { get; set; }
        /// <summary>
        /// Null leaves that date bound unset, and the same holds for TakeAll.
        /// </summary>
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool? TakeAll { get; set; }
    }
}
