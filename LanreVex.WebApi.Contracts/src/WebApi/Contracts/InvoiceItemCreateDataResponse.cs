/*
 * Result of adding an invoice line: it echoes the line's key fields, reports the outcome as Status
 * and Error text, and carries the line's cost and several totals.
 */
namespace LanreVex.WebApi.Contracts
{
	public class InvoiceItemCreateDataResponse
	{
		public string AcKey { get; set; }
		public int AnNo { get; set; }
		public string Ident { get; set; }
		public string CostDrv { get; set; }
		public string Department { get; set; }
		public string SerialNo { get; set; }
		public string SetOfItemType { get; set; }
		public decimal Quantity { get; set; }
		public decimal DirectCost { get; set; }
		/// <summary>
		/// DateDue is a bool here, not the nullable DateTime of the same name on InvoiceUpdateData.
		/// </summary>
		public bool DateDue { get; set; }
		public string Status { get; set; }
		public string Error { get; set; }

		public decimal Sum { get; set; }
		public decimal SumWithVat { get; set; }

		public decimal SumValue { get; set; }
		public decimal SumStock { get; set; }
	}
}
