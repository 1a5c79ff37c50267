/*
 * Maps the Document, Internal, BuyerRMA and SupplRMA kinds to string names that all start with
 * acIs.
 */
namespace LanreVex.WebApi.Enums
{
    public static class TypeDoc
    {
        public const string Document = "acIsDoc";
        public const string Internal = "acIsInternalMovmnt";
        public const string BuyerRMA = "acIsBuyerRMA";
        public const string SupplRMA = "acIsSupplRMA";
    }
}
