/*
 * Print filter with subject id, name and type, two Konto strings, a status, a single optional date
 * and the report type.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class DebtStucturesPrintModel
    {
        public string Subject { get; set; }

        public string SubjectName { get; set; }

        public string SubjectType { get; set; }

        public string KontoOut { get; set; }

        public string KontoIn { get; set; }

        public string Status { get; set; }

        public DateTime? Date { get; set; }

        public string ReportType { get; set; }
    }
}
