/*
 * Parameters for printing a balance report: string filters for account, subject, department, cost
 * carrier and currencies, plus two optional date ranges.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class BalancePrintRequest
    {
        public string ReportType { get; set; }

        public string BalanceType { get; set; }
        public string DocType { get; set; }
        public string Konto { get; set; }
        public string Subject { get; set; }
        public string Department { get; set; }
        public string CostCarrier { get; set; }
        public string ForCurrency { get; set; }
        public string ToCurrency { get; set; }

        /// <summary>
        /// All four dates are nullable, so an unset bound stays null rather than defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? PeriodFrom { get; set; }
        public DateTime? PeriodTo { get; set; }
        public DateTime? PeriodDate2From { get; set; }
        public DateTime? PeriodDate2To { get; set; }
    }
}
