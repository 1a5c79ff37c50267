/*
 * Single-letter employment type codes, held as string constants so callers compare against fixed
 * values.
 */
namespace LanreVex.WebApi.Enums
{
    public static class EmploymentType
    {
        public const string T = "T";
        public const string V = "V";
        public const string F = "F";
        public const string U = "U";
        public const string N = "N";
        public const string R = "R";
        public const string S = "S";
    }
}
