/*
 * Way-of-sale codes for received bills, each a single character.
 */
namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public static class WayOfSale
    {
        public const string IsTaxComitted = "Z";
        /// <summary>
        /// K is shared by FinalBuyer, OtherNotTaxComitted and BrckoDistrictBiH, and E is shared by
        /// ExportSaleEU and ImportEU. A comparison against any of these matches the same letter,
        /// and a switch with two of them as case labels does not compile.
        /// </summary>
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
        public const string BrckoDistrictBiH = "K";
        public const string Import = "U";
        public const string ImportEU = "E";
        public const string Nonresident = "N";
        public const string DiplomaticConsulate = "C";
        public const string Other = "O";
    }
}
