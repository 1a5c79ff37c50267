/*
 * Holds the inventory list page data: grid filter values, document types and item display filter
 * options keyed by InvoiceFilterType.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class InventoryFixedAssetsViewModel
	{
		public InventoryFixedAssetsGridFilterModel GridFilterData { get; set; }

		public List<DocTypeViewModel> DocumentTypes { get; set; }

		public List<KeyValuePair<InvoiceFilterType, string>> ItemsDisplayFilterTypes { get; set; }
	}
}
