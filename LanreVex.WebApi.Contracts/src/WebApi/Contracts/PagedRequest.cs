/*
 * Defines the shared paging request and result shapes. PagedRequest trims five text settings as
 * they are assigned and defaults Length to 10. PagedResult pairs an item sequence with totals, and
 * MoveItemListRequest adds an AcKey to the paging fields.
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
        /// <summary>
        /// Length defaults to 10 when not set, and Start defaults to 0.
        /// </summary>
        public int Length { get; set; } = 10;
        public bool TakeAll { get; set; }
        public bool TakeAllWithPaginate { get; set; }
        /// <summary>
        /// Each setter trims leading and trailing whitespace, so " name " is stored as "name". Null
        /// stays null through ?., and whitespace-only input becomes an empty string. FilterValue
        /// and FilterValue2 below are not trimmed.
        /// </summary>
        public string Keywords { get => _keywords; set => _keywords = value?.Trim(); }
        public string SortColumn { get => _sortColumn; set => _sortColumn = value?.Trim(); }
        public string SortOrder { get => _sortOrder; set => _sortOrder = value?.Trim(); }
        public string FilterColumn { get => _filterColumn; set => _filterColumn = value?.Trim(); }
        public string FilterCriteria { get => _filterCriteria; set => _filterCriteria = value?.Trim(); }
        public string FilterValue { get; set; }
        public string FilterValue2 { get; set; }
        public string DocumentType { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }
    public class PagedResult<T>
    {
        public IEnumerable<T> Items { get; set; }
        public int TotalItems { get; set; }
        public decimal Sum { get; set; }
        public decimal SumWithVat { get; set; }
        public decimal SumVat { get; set; }
        public decimal SumCurrencyValue { get; set; }
        public string Currency { get; set; }
        public string OtherDataJson { get; set; }
    }

    public class MoveItemListRequest : PagedRequest
    {
        public string AcKey { get; set; }
    }
}
