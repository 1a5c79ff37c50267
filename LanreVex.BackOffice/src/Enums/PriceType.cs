/*
 * Price kinds keyed by the digit strings 0 to 4, from the evaluation price through two wholesale
 * prices.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class PriceType
    {
        public const string PriceForEvaluation = "0";
        public const string RetailPriceLong = "1";
        public const string SellingPrice = "2";
        public const string WholesalePrice1Short = "3";
        public const string WholesalePrice2Short = "4";
    }
}
