/*
 * Defines the view data for importing classification codebook entries.
 * ClassificationImportViewModel reuses the generic ImportCodebookData base, typed to
 * ClassificationGridViewModel rows, and adds a list of classification groups. The group and grid
 * row classes are plain property holders.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class ClassificationImportViewModel : ImportCodebookData<ClassificationGridViewModel>
	{
		public List<ClassificationGroupViewModel> ClassificationGroup { get; set; }
	}

	public class ClassificationGroupViewModel
	{
		/// <summary>
		/// The group's marked and default flags are strings, unlike the bool Marked on each grid
		/// row.
		/// </summary>
		public string AcMarked { get; set; }

		public string AcDefault { get; set; }

		public string AcName { get; set; }

		public string AcID { get; set; }
	}

	public class ClassificationGridViewModel
	{
		public int AnQid { get; set; }

		public string Type { get; set; }

		public string TypeDesc { get; set; }

		public int? ValidValue { get; set; }

		public string ValidType { get; set; }

		public string ValidTypeText { get; set; }

		public string Clerk { get; set; }

		public string Note { get; set; }

		public string DocKind { get; set; }

		public string DocKindText { get; set; }

		public int? WorkflowId { get; set; }

		public string WorkflowName { get; set; }

		/// <summary>
		/// Per-row selection flag, kept as a bool.
		/// </summary>
		public bool Marked { get; set; }
	}
}
