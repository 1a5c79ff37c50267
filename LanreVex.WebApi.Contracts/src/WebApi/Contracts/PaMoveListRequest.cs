/*
 * Extends PagedRequest with move-list filters, so the Length default of 10 and the trimming of
 * sort, filter and keyword text still apply.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaMoveListRequest : PagedRequest
    {
        public string WholesaleFilterType { get; set; }
        public string DocType { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Author { get; set; }
        public string Currency { get; set; }
        public bool CrossSection { get; set; }
        public string CashRegType { get; set; }
    }
}
