/*
 * Paged request for listing moves, filtering by document type codes, currency, a date range kind
 * with optional bounds, and a document type.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class TheMoveListRequest : PagedRequest
    {
        public string[] DocTypes { get; set; }
        public string Currency { get; set; }
        public DateRangeType DateRangeType { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DocTypeEnum TypeOfDocument { get; set; }
    }
}
