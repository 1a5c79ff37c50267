/*
 * Holds one-letter string codes for retail, wholesale and supply document types.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class DocumentTypeAcType
    {
        public const string Retail = "M";
        public const string Wholesale = "I";
        public const string Supply = "P";
    }
}
