/*
 * Lookup row pairing a fixed asset's Name with its InventNum string.
 */
namespace LanreVex.WebApi.Contracts
{
	public class FixedAssetLookupItems
    {
		public string Name { get; set; }
		public string InventNum { get; set; }
    }
}
