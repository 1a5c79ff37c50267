/*
 * Posting state codes: T for posted, F for not posted.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class PostedTypes
    {
        public const string Posted = "T";
        public const string NotPosted = "F";

    }
}
