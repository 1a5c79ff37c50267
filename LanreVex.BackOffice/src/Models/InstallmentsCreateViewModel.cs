/*
 * Captures the settings for creating installments on a key: payment method, rate type, frequency,
 * a date and a flag for clearing installments.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class InstallmentsCreateViewModel
	{
		public string AcKey { get; set; }

		public string PayMethod { get; set; }

		public InstallmentRateType InstallmentRate { get; set; }

		public int InstallmentsFrequency { get; set; }

		public DateTime InstallmentDate { get; set; }

		public bool ClearInstallments { get; set; }
	}
}
