/*
 * Two one-letter codes that separate sales from purchases.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public sealed class ProductInOutType
{
    public const string Sales = "P";
    public const string Purchase = "N";
}
