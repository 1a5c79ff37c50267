/*
 * Pairs a buyer's Subject code with its Name for lookup lists.
 */
namespace LanreVex.WebApi.Contracts
{
	public class BuyerLookupItemsResult
    {
		public string Subject { get; set; }
		public string Name { get; set; }
    }
}
