/*
 * Returns a success flag, an error text and the inventory link it concerns.
 */
namespace LanreVex.WebApi.Contracts
{
    public class InventoryConfirmResponse
    {
        public string Error { get; set; }
        public bool Success { get; set; }
        public PaInventoryLink Inventory { get; set; }
    }
}
