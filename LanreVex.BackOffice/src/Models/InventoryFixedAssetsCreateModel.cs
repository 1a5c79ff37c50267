/*
 * Defines the models for creating and listing fixed asset inventories: the create form, an item
 * grid row and a grid row for existing inventories. Items travel as one JSON string instead of a
 * typed list, so callers must serialize and parse them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	#region "Create"

	public class InventoryFixedAssetsCreateModel
	{
		public int? QId { get; set; }

		public DateTime? Date { get; set; }

		public string InventoryNo { get; set; }

		public string DocType { get; set; }

		public string Type { get; set; }

		public string Status { get; set; }

		public string AcKey { get; set; }

		public string AcKeyView { get; set; }

		public string ItemsJsonString { get; set; }

		/// <summary>
		/// Starts as three zeros, so fields bound to indexes 0 to 2 always exist even before any
		/// member is chosen.
		/// </summary>
		public List<int> CommitteeMembers { get; set; } = new List<int> { 0, 0, 0 };

		public decimal Qty { get; set; }
	}

	public class InventoryFixedAssetsItemGridData
	{
		public string InventoryNo { get; set; }

		public string Name { get; set; }

		public string Location { get; set; }

		public string Type { get; set; }

		public string Note { get; set; }
	}

	/// <summary>
	/// Dates and type in this list row are preformatted text.
	/// </summary>
	public class InventoryFixedAssetsGridData
	{
		public int Id { get; set; }

		public string AcKey { get; set; }

		public string AcKeyView { get; set; }

		public string InventoryDate { get; set; }

		public string InventoryType { get; set; }

		public string Status { get; set; }
	}
	#endregion
}
