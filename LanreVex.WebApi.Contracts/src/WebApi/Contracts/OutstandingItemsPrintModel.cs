/*
 * Print filter by subject, Konto string, status, an optional single date and report type.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class OutstandingItemsPrintModel
    {
        public string Subject { get; set; }

        public string Konto { get; set; }

        public string Status { get; set; }

        public DateTime? Date { get; set; }

        public string ReportType { get; set; }
    }
}
