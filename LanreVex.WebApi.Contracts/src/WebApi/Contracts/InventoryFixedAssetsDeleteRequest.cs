/*
 * Key plus AnNo. Here AnNo is a string, not an int.
 */
namespace LanreVex.WebApi.Contracts
{
	public class InventoryFixedAssetsDeleteRequest
	{
		public string AcKey { get; set; }
		public string AnNo { get; set; }
	}
}
