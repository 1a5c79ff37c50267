/*
 * Wraps the inventory create model with the choices its form offers: committee users, document
 * types and key/value lists for inventory types, statuses and fixed asset types. Decimal place
 * defaults come as three separate integers for values, prices and quantities.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class InventoryFixedAssetsCreateViewModel
	{
		public InventoryFixedAssetsCreateModel CreateModel { get; set; }

		public List<UserDropdownViewModel> CommitteeMembers { get; set; }

		public List<DocTypeViewModel> DocumentTypes { get; set; }

		public List<KeyValuePair<string, string>> InventoryTypes { get; set; }

		public List<KeyValuePair<string, string>> InventoryStatuses { get; set; }

		public List<KeyValuePair<string, string>> InventoryFixedAssetTypes { get; set; }

		public int DefaultDecimalPlacesValue { get; set; }

		public int DefaultDecimalPlacesPrice { get; set; }

		public int DefaultDecimalPlacesQuantity { get; set; }
	}
}
