/*
 * One payment method on an invoice: its key, names, fiscal group in two forms, currency, and the
 * amounts Amount, AmountCurr and Paid, each set on its own with nothing here reconciling them.
 */
namespace LanreVex.WebApi.Contracts
{
	public class PaInvoicePaymentMethodData
	{
		public string AcPayMethod { get; set; }
		public string Name { get; set; }
		public decimal Amount { get; set; }
		public decimal AmountCurr { get; set; }
		public string Code { get; set; }
		public bool IsRefund { get; set; }
		public string FiscalGroup { get; set; }
		public string Currency { get; set; }
		public string FiscalGroupCyrillic { get; set; }
		public string Acpaymentdimen { get; set; }
		public decimal Paid { get; set; }
	}
}
