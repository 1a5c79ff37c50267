/*
 * Sale kind codes as single characters. FinalBuyer and OtherNotTaxComitted share K, so a stored K
 * matches both names, and the two cannot both be case labels in one switch.
 */
namespace LanreVex.WebApi.Enums
{
    public static class WayOfSale
    {
        public const string IsTaxComitted = "Z";
        public const string FinalBuyer = "K";
        public const string ExportSale = "I";
        public const string ExportSaleEU = "E";
        public const string DomesticTaxpayers = "D";
        public const string Flatrate = "F";
        public const string OtherNotTaxComitted = "K";
        public const string R1 = "1";
        public const string R2 = "2";
        public const string RS = "S";
        public const string BiH = "B";
        public const string Import = "U";
        public const string Nonresident = "N";
    }
}
