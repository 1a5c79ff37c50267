/*
 * Holds one-character string constants: an Active flag of T and five single-letter type codes.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class DocSnColumn
    {
        public const string Active = "T";
        public const string TypeS = "S";
        public const string TypeK = "K";
        public const string TypeP = "P";
        public const string TypeE = "E";
        public const string TypeO = "O";
    }
}
