/*
 * Links two keyed records: each key has a display form, a link type is given, and each side's
 * value is kept as Value or LinkValue.
 */
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class LinkMoveMoveViewModel
	{
		public string AcKey { get; set; }

		public string AcKeyDisplay { get; set; }
		public string AcLinkKey { get; set; }

		public string AcLinkKeyDisplay { get; set; }
		public string Type { get; set; }

		public decimal Value { get; set; }

		public decimal LinkValue { get; set; }
	}
}
