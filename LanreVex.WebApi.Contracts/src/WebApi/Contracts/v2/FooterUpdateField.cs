/*
 * Defines two camelCase string constants, each naming a footer field.
 */
namespace LanreVex.WebApi.Contracts.v2
{
    public class FooterUpdateField
    {
        public const string DiscountPercent = "discountPercent";
        public const string Discount = "discount";
    }
}
