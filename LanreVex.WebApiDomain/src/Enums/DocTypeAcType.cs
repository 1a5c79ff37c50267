/*
 * Two one-letter codes that separate Reciepts from Issues document types.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class DocTypeAcType
    {
        public const string Reciepts = "P";

        public const string Issues = "I";
    }
}
