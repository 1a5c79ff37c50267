/*
 * Two-letter string codes that pick which item price is used.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class ItemPriceType
    {
        public const string Retail = "BP";
        public const string Sale = "SP";
    }
}
