/*
 * Gives readable names to the single-letter document type codes used as string constants.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class DocumentTypeAcType
    {
        public const string Retail = "M"; //Maloprodaja
        public const string Wholesale = "I"; //Veleprodaja
        public const string Supply = "P"; //Dobavljac plusevi
    }
}
