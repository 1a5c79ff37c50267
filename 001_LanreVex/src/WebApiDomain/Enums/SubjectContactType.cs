/*
 * Holds string code constants for subject contact kinds; email is the only one defined.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class SubjectContactType
    {
        public const string Email = "E";
    }
}
