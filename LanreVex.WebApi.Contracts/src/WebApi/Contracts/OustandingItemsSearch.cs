/*
 * Extends PagedRequest with search filters. Date is a required DateTime, while the range and
 * expiry dates are nullable, so only those dates can be left unset.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class OustandingItemsSearch : PagedRequest
    {
        public string SubjectId { get; set; }
        public System.DateTime Date { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? DateExpire { get; set; }
        public string DateFormat { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        public string Currency { get; set; }
    }
}
