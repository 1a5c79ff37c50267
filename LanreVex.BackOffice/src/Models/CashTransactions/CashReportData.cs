namespace LanreVex.BackOffice.Models.CashTransactions
{
    using System.Collections.Generic;
    using WebApi.Contracts;

    /// <summary>
    /// All data for the cash report page: the filter, result rows, system parameters and document
    /// type lookup.
    /// </summary>
    public class CashReportData
    {
        public CashReportViewModel CashReportViewModel { get; set; }
        public IEnumerable<CashReportResponse> Items { get; set; }
        public PaSysParams PaSysParams { get; set; }
        public IEnumerable<LookupItemResponse> DocTypes { get; set; }
    }
}
