namespace LanreVex.WebApiDomain.Enums
{
    /// <summary>
    /// One letter codes for the document type direction.
    /// </summary>
    public class DocTypeAcType
    {
        public const string Reciepts = "P";
        public const string Issues = "I";
    }
}
