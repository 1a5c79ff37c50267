/*
 * Defines one-letter codes as static fields for stock valuation methods, sale flags and price
 * rates.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class StockType
    {
        public static string NoManagement = "O";
        public static string FIFO = "F";
        public static string LIFO = "L";
        public static string Average = "N";
        public static string FixedPrice = "P"; //DVC
    }

    public static class SaleType
    {
        /// <summary>
        /// IsSale and NotSale use "T" and "F", the same flags as ActiveStatusFlagHelper.
        /// </summary>
        public static string IsSale = "T";
        public static string NotSale = "F";
    }

    public static class PriceRate
    {
        /// <summary>
        /// Price rates are numeric strings starting at "1", not integers.
        /// </summary>
        public static string SalePrice = "1";
        public static string WholesalePrice1 = "2";
        public static string WholesalePrice2 = "3";
    }
}
