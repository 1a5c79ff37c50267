/*
 * One-letter flag values plus one display word; Da and Default share D, so both names match the
 * same stored letter.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class CharFlag
    {
        public const string True = "T";
        public const string False = "F";
        public const string Yes = "Y";
        public const string No = "N";
        public const string Da = "D";
        public const string Default = "D";
        public const string ActiveTxt = "Aktivna";
    }
}
