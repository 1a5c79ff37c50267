/*
 * TaxPrintRequest carries three strings. TaxesListRequest extends PagedRequest, adding a nullable
 * rate timestamp and a Taxes string.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class TaxPrintRequest
    {
        public string ReportType { get; set; }

        public string Taxes { get; set; }

        public string Status { get; set; }
    }

    public class TaxesListRequest : PagedRequest
    {
        public DateTime? TaxRateLastUpdate { get; set; }

        public string Taxes { get; set; }
    }
}
