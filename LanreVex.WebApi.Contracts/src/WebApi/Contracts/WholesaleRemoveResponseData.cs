/*
 * Outcome of a removal call: the document key, a success flag and an error message, with no Status
 * field, unlike InvoiceCancelResponseData.
 */
namespace LanreVex.WebApi.Contracts
{
	public class WholesaleRemoveResponseData
	{
		public string AcKey { get; set; }
		public bool Success { get; set; }
		public string Error { get; set; }
	}
}
