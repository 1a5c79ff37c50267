/*
 * Holds the fields of a fixed asset form, with decimal quantity and acquisition amount. Both dates
 * are nullable, so the form can leave them unset instead of sending a default date.
 */
using System;

namespace LanreVex.BackOffice.Models
{
	public class FixedAssetCreateViewModel
	{
		public int AnQid { get; set; }

		public string SetOf { get; set; }

		public string InventNum { get; set; }

		public string Type { get; set; }

		public string TypeSpec { get; set; }

		public string Subtype { get; set; }

		public string CarRegNo { get; set; }

		public decimal Quantity { get; set; }

		public decimal AmountAcq { get; set; }

		public DateTime? DateOfAcq { get; set; }

		public DateTime? DateOfActivation { get; set; }

		public string Name { get; set; }

		public bool Active { get; set; }
	}
}
