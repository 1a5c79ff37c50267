/*
 * Backs the item category form.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class SetItemCategoryCreateModel
	{
		public string Id { get; set; }
		public string Name { get; set; }

		public string VATCode { get; set; }

		public string Type { get; set; }

		public bool IsEdit { get; set; }
		/// <summary>
		/// Defaults to true, so a newly constructed model, or one bound without this field, stays
		/// active.
		/// </summary>
		public bool IsActive { get; set; } = true;
	}
}
