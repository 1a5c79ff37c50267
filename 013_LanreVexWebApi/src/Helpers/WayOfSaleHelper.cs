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
				case Code.Slo: return new List<string>() { "D", "K", "U", "N" };
				case Code.Slovak: return new List<string>() { "1", "2", "K", "U", "E", "N" };
				case Code.Serbia: return new List<string>() { "D", "K", "U", "E", "N", "F" };
				case Code.Fba: return new List<string>() { "D", "K", "U", "N" };
				default: return new List<string>() { "D", "K", "U", "N", "F" };
			}
		}
	}
}
