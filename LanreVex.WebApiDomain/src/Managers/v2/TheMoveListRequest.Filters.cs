/*
 * Paged request for a move list that filters by document types, currency, a date range type with
 * optional start and end dates, and a document type.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using System;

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
