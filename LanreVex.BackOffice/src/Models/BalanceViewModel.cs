/*
 * Carries the filter choices of a balance report as plain settable properties: text codes for
 * report, balance and document type, account and grouping fields, two currencies, optional date
 * ranges and a list of report tree nodes. It holds no logic.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class BalanceViewModel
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

		public DateTime? PeriodFrom { get; set; }

		public DateTime? PeriodTo { get; set; }

		/// <summary>
		/// A second optional date range, kept apart from PeriodFrom and PeriodTo; any of the four
		/// bounds may be null.
		/// </summary>
		public DateTime? PeriodDate2From { get; set; }

		public DateTime? PeriodDate2To { get; set; }

		public List<ReportTreeViewModel> ReportTree { get; set; }
	}
}
