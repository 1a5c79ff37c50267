/*
 * Request shape for adding one line to the invoice keyed by AcKey; Quantity and AnNo are
 * non-nullable and stay zero when not set.
 */
namespace LanreVex.WebApi.Contracts
{
	public class InvoiceItemCreateData
	{
		public string AcKey { get; set; }
		public string Ident { get; set; }
		public string Department { get; set; }
		public string CostDrv { get; set; }

		public decimal Quantity { get; set; }
		public int AnNo { get; set; }
	}
}
