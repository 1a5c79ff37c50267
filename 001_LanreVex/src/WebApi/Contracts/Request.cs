/*
 * Defines the base paging request and the paged result shape, plus two requests that extend the
 * base. PagedRequest trims the keyword, sort and filter strings on assignment, and Length defaults
 * to 10 with Start at 0; PagedResult returns one page of items with the full count and totals.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PagedRequest
    {
        private string _keywords;
        private string _sortColumn;
        private string _sortOrder;
        private string _filterColumn;
        private string _filterCriteria;
        public int Start { get; set; }
        public int Length { get; set; } = 10;

        public bool TakeAll { get; set; }
        public bool TakeAllWithPaginate { get; set; }

        public string Keywords
        {
            get
            {
                return _keywords;
            }

            set
            {
                // Trimming keeps null as null but turns whitespace-only text into an empty string,
                // so "  abc " becomes "abc" and "   " becomes "".
                _keywords = value?.Trim();
            }
        }

        public string SortColumn { get => _sortColumn; set => _sortColumn = value?.Trim(); }
        public string SortOrder { get => _sortOrder; set => _sortOrder = value?.Trim(); }
        public string FilterColumn { get => _filterColumn; set => _filterColumn = value?.Trim(); }
        public string FilterCriteria { get => _filterCriteria; set => _filterCriteria = value?.Trim(); }
        /// <summary>
        /// FilterValue and FilterValue2 are stored as given, without trimming.
        /// </summary>
        public string FilterValue { get; set; }
        public string FilterValue2 { get; set; }

        public string DocumentType { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }

    public class PagedResult<T>
    {
        public IEnumerable<T> Items { get; set; }
        /// <summary>
        /// TotalItems is separate from Items, so it can count more rows than the page holds.
        /// </summary>
        public int TotalItems { get; set; }
        public decimal Sum { get; set; }
        public decimal SumWithVat { get; set; }
        public decimal SumVat { get; set; }
        public string Currency { get; set; }
        public string OtherDataJson { get; set; }
    }

    public class MoveItemListRequest : PagedRequest
    {
        public string AcKey { get; set; }

    }

    public class PaTaskListRequest : PagedRequest
    {
        public bool DisplayOnlyUserTasks { get; set; }
        public bool DisplayOnlyUnfinishedTasks { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo{ get; set; }
    }
}
