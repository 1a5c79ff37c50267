/*
 * Health record for a worker with code and text fields and three nullable dates that stay null
 * when absent.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
	public class EmployeeHealth
	{
		public string Worker { get; set; }
		/// <summary>
		/// Id and QId are separate integers, and neither is derived from the other.
		/// </summary>
		public int Id { get; set; }
		public int QId { get; set; }
		public string DisabilityCode { get; set; }
		public string Disability { get; set; }
		public string CreationCause { get; set; }
		public DateTime? CreationDate { get; set; }
		public string PhysicalMalfunction { get; set; }
		public string PhysicalMalfunctionCode { get; set; }
		/// <summary>
		/// Plain flag, false by default.
		/// </summary>
		public bool PhysicalMalfunctHelpService { get; set; }
		public DateTime? InjuryCreationDate { get; set; }
		public string Decision { get; set; }
		public DateTime? DateDecision { get; set; }
		public string Descr { get; set; }
		public string DiseaseCode { get; set; }
		public string Foundation { get; set; }
		public string ResidualAbilityWork { get; set; }
		public string DiseaseName { get; set; }
	}
}
