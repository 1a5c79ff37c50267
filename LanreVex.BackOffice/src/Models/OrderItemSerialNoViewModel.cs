/*
 * One serial number line of an order item: id, key and line number, ident, serial number and
 * package. Qty is required, PackQty optional; Reserved is an amount and IsReserved a separate
 * flag, and the due date is text.
 */
namespace LanreVex.BackOffice.Models
{
	public class OrderItemSerialNoViewModel
	{
		public int AnQid { get; set; }

		public string AcKey { get; set; }

		public int AnNo { get; set; }

		public string Type { get; set; }

		public string Snwotype { get; set; }

		public string SerialNo { get; set; }

		public string Ident { get; set; }

		public string Package { get; set; }

		public decimal Qty { get; set; }

		public decimal? PackQty { get; set; }

		public string DateDue { get; set; }

		public decimal Reserved { get; set; }

		public bool IsReserved { get; set; }

		public string InvoiceType { get; set; }
	}
}
