/*
 * T and F flags that mark a record as posted or not posted.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class PostedTypes
    {
        public const string Posted = "T";
        public const string NotPosted = "F";
    }
}
