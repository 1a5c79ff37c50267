/*
 * Request for printing a balance, holding string filters and two pairs of period dates.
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
		/// Both period pairs are nullable, so either bound can be left unset; nothing here checks
		/// that From precedes To.
		/// </summary>
		public DateTime? PeriodFrom { get; set; }
		public DateTime? PeriodTo { get; set; }
		public DateTime? PeriodDate2From { get; set; }
		public DateTime? PeriodDate2To { get; set; }
	}
}
