using System;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Contracts.v2.CashRegister
{
    /// <summary>
    /// Retail cash-register bill list request: paging, the move list filters it maps onto, and the
    /// verify status the list filters on.
    /// </summary>
    public class CashRegisterBillListRequest : PagedRequest
    {
        public string[] DocTypes { get; set; }
        public string Currency { get; set; }
        public DateRangeType DateRangeType { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Status { get; set; }
    }
}
