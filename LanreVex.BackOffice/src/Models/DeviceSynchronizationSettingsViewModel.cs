/*
 * Holds a device's synchronization settings: an on/off flag, keyword strings for products and
 * categories, and the selected product and category ids.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
	public class DeviceSynchronizationSettingsViewModel
	{
		public string ProductKeywords { get; set; }

		public string CategoryKeywords { get; set; }

		public int DeviceId { get; set; }

		public bool IsDeviceSynchronizationEnabled { get; set; }

		public IEnumerable<int> SelectedCategoryIds { get; set; }

		public IEnumerable<int> SelectedProductIds { get; set; }
	}
}
