/*
 * Lists the products synchronized to a device, together with an integer maximum count for that
 * list.
 */
using System.Collections.Generic;
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
	public class DeviceProductSynchronizationSettingsViewModel
	{
		public IEnumerable<DeviceSyncProductGridItemData> ProductsInSync { get; set; }

		public int MaxNumberOfProductsInSync { get; set; }
	}
}
