/*
 * Reports one recalculation result: warehouse, ident, key, an error text and an optional
 * TypeOfDocument value.
 */
using SELTATIX.Contracts.Enums;

namespace LanreVex.BackOffice.Models
{
	public class StockRecalcResponseViewModel
	{
		public string Warehouse { get; set; }

		public string Ident { get; set; }

		public string AcKey { get; set; }

		public string Error { get; set; }

		public TypeOfDocument? TypeOfDocument { get; set; }
	}
}
