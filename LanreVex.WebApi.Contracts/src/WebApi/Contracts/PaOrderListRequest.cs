/*
 * Adds list filters to PagedRequest. OrderType is a non-nullable enum that takes its zero value
 * when unset, while ShowOnlyUserQid and the dates are nullable.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaOrderListRequest : PagedRequest
    {
        public string DocType { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool OnlyLastTen { get; set; }
        public OrderType OrderType { get; set; }
        public int? ShowOnlyUserQid { get; set; }
    }
}
