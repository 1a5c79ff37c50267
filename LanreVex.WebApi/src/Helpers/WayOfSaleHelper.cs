/*
 * Returns a new list of procurement-method codes for a localization. SI and BA share one set,
 * Slovak and RS each have their own, and every other localization gets the default set.
 */
using static SELTATIX.Contracts.Enums.Localization;
using System.Collections.Generic;

namespace LanreVex.WebApi.Helpers
{
	public class WayOfSaleHelper
	{
		public static List<string> GetMethodsOfProcurementForLocale(Code localization)
		{
			switch (localization)
			{
				case Code.SI: return new List<string>() { "D", "K", "U", "N" };
				case Code.Slovak: return new List<string>() { "1", "2", "K", "U", "E", "N" };
				case Code.RS: return new List<string>() { "D", "K", "U", "E", "N", "F" };
				case Code.BA: return new List<string>() { "D", "K", "U", "N" };
				default: return new List<string>() { "D", "K", "U", "N", "F" };
			}
		}
	}
}
