/*
 * Adds move-list filters to the paging, sorting and keyword fields inherited from PagedRequest;
 * the date bounds are nullable, so either side may be left open.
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
