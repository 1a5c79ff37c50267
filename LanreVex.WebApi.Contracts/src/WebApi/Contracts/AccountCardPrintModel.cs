/*
 * Holds the account card print filters as plain settable properties; both date bounds are
 * nullable, so either one may be omitted.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class AccountCardPrintModel
    {
        public string Subject { get; set; }

        public string Acct { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string ReportType { get; set; }
    }
}
