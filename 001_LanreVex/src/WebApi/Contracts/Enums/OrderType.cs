/*
 * Order parties: Buyer is 0 and Supplier is 1; the trailing comma is allowed.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public enum OrderType
    {
        Buyer,
        Supplier,
    }
}
