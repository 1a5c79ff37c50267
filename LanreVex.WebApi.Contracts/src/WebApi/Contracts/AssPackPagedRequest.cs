/*
 * Paged request that narrows results by an optional date range, a SupplierId and an Ident.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class AssPackPagedRequest : PagedRequest
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string SupplierId { get; set; }
        public string Ident { get; set; }
    }
}
