/*
 * Holds the inputs of a stock recalculation: ident, warehouse and optional date, plus two flags
 * for stock recalculation and valuation price recalculation.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
	public class StockRecalcModel
	{
		#region "Public properties"

		public string StockRecalcIdent { get; set; }

		public string StockRecalcWarehouse { get; set; }

		public System.DateTime? StockRecalcDate { get; set; }

		public bool StockRecalc { get; set; }

		public bool RecalcValuationPrice { get; set; }

		#endregion
	}
}
