/*
 * Single-letter codes that choose all, primary or secondary classification.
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
