/*
 * String code constants that classify subjects as buyer, supplier, both, or all.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class SubjectType
    {
        public const string All = "A";
        public const string Buyer = "B";
        public const string Supplier = "S";
        public const string BuyerAndSupplier = "BS";
    }
}
