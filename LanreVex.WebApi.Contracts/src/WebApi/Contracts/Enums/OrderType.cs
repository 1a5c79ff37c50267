/*
 * Order direction with fixed numbers: buyer 0, supplier 1.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum OrderType
    {
        Buyer = 0,
        Supplier = 1
    }
}
