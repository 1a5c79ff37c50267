/*
 * String keys for three stock print layouts: stock overview, stock card and serial numbers.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class StockPrintType
    {
        public const string StockOverview = "CurrentStockOverview";
        public const string StockCard = "StockCard";
        public const string SerialNumbers = "SerialNumbers";
    }
}
