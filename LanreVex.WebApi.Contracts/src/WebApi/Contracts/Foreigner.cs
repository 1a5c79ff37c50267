/*
 * Data for a worker's foreigner status. Foreigner holds permit and visa details, ForeignerData
 * pairs a current entry with a list, and ForeignerNote carries a note for a QId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
	public class Foreigner
	{
		public string Worker { get; set; }

		public string WorkPermitNo { get; set; }

		public string WorkPerIssu { get; set; }

		/// <summary>
		/// Independent flag; nothing here links it to WorkPerTo.
		/// </summary>
		public bool WorkPerToUnLtd { get; set; }

		/// <summary>
		/// Permit and visa dates are nullable and stay null when not given.
		/// </summary>
		public DateTime? WorkPerFrom { get; set; }

		public DateTime? WorkPerTo { get; set; }

		public DateTime? ResidVisaFrom { get; set; }

		public DateTime? VisaTo { get; set; }

		public string WorkPermitType { get; set; }

		public string WorkPermitName { get; set; }

		public int Qid { get; set; }

		public string ForeignsCode { get; set; }

		public string ResidVisaNum { get; set; }

		public string ResidVisaIssuer { get; set; }

		public string Note { get; set; }

		public string WorkPermitShortName { get; set; }

		public string WorkPerIssuName { get; set; }

		public string CountryResidency { get; set; }

		public bool VisaUnLtd { get; set; }

		public bool IsTaxReduct { get; set; }

		public string ForeignTaxDeduct { get; set; }

	}

	public class ForeignerData
	{
		public Foreigner CurrentForeigner { get; set; }
		public IEnumerable<Foreigner> Foreigners { get; set; }
	}

	/// <summary>
	/// Carries just a note and the QId it belongs to.
	/// </summary>
	public class ForeignerNote
	{
		public int QId { get; set; }
		public string Note { get; set; }
	}
}
