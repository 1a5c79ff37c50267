/*
 * Classification scope codes: O for all, P for primary, S for secondary.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class ClassificationType
    {
        public const string All = "O";
        public const string Primary = "P";
        public const string Secondary = "S";
    }
}
