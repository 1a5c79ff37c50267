/*
 * Holds the keys of the product menu sections as constants.
 */
namespace LanreVex.BackOffice.Enums 
{
    public sealed class ProductsMenuType 
    {
        /// <summary>
        /// The keys mix casing ("info" against "PriceList"), so ordinal comparisons must match each
        /// key exactly.
        /// </summary>
        public const string BasicInfo = "info";
        public const string ContractPriceList = "PriceList";
        public const string Packaging = "packaging";
        public const string SerialNumbers = "serialNo";
        public const string Codes = "codes";
        public const string SeparSaleCalc = "separSaleCalc";
        public const string PartList = "partList";
    }
}
