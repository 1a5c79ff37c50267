/*
 * Carries AcKey, Type, WayOfSale and Author strings for a way-of-sale change on a move item.
 */
namespace LanreVex.WebApi.Contracts
{
    public class MoveItemChgWayOfSaleRequest
    {
        public string AcKey { get; set; }
        public string Type { get; set; }
        public string WayOfSale { get; set; }
        public string Author { get; set; }
    }
}
