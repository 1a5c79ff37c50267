/*
 * Flag-name strings that mark a document as a regular document, an internal movement, or a buyer
 * or supplier RMA.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class TypeDoc
    {
        public const string Document = "acIsDoc";
        public const string Internal = "acIsInternalMovmnt";
        public const string BuyerRMA = "acIsBuyerRMA";
        public const string SupplRMA = "acIsSupplRMA";
    }
}
