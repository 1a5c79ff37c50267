/*
 * Request to remove one invoice line, addressed by the document key and the line number.
 */
namespace LanreVex.WebApi.Contracts
{
	public class InvoiceItemRemoveData
	{
		public string AcKey { get; set; }
		public int AnNo { get; set; }
	}
}
