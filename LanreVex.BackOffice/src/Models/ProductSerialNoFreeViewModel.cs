/*
 * One serial number's stock in a warehouse: Stock, Reserved and Free amounts side by side, an
 * IsFree flag, text dates and an optional sequence number. Free is stored, not computed here.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
	public class ProductSerialNoFreeViewModel
	{
		public string Warehouse { get; set; }		

		public string Ident { get; set; }

		public string SerialNo { get; set; }

		public bool IsFree { get; set; }

		public decimal Stock { get; set; }

		public decimal Reserved { get; set; }

		public decimal Free { get; set; }

		public string TimeChg { get; set; }

		public string DateDue { get; set; }

		public int? SeqNo { get; set; }
	}
}
