/*
 * Distinguishes buyer orders, 0, from supplier orders, 1.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum OrderType
    {
        Buyer = 0,
        Supplier = 1
    }
}
