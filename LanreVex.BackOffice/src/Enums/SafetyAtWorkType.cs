/*
 * String codes for three safety-at-work record kinds; they are strings, so compare them as text.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class SafetyAtWorkType
    {
        public const string Medical = "1";
        public const string Inspection = "2";
        public const string SecurityAndHealthAtWork = "3";
    }
}
