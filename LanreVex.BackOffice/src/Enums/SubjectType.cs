/*
 * Holds subject type codes. The combined code has two letters, unlike the single-letter codes.
 */
namespace LanreVex.BackOffice.Enums 
{
    public static class SubjectType 
    {
        public static string All = "A";
        public static string Buyer = "B";
        public static string Supplier = "S";
        public static string BuyerAndSupplier = "BS";
    }
}
