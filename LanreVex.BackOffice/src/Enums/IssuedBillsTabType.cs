/*
 * String keys for a summary tab and a detailed tab of issued bills.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class IssuedBillsTabType
    {
        public const string Summary = "Summary";
        public const string Detailed = "Detailed";
    }
}
