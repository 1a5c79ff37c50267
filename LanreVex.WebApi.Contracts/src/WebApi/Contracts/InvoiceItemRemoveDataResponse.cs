/*
 * Result of removing a line: it echoes the key and line number and gives the outcome as Status and
 * Error text.
 */
namespace LanreVex.WebApi.Contracts
{
	public class InvoiceItemRemoveDataResponse
	{
		public string AcKey { get; set; }
		public int AnNo { get; set; }
		public string Status { get; set; }
		public string Error { get; set; }
	}
}
