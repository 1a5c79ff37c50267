/*
 * One-letter flag codes held as text; Default and Da both equal "D", so a "D" value matches
 * either.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class CharFlag
    {
        public const string True = "T";

        public const string False = "F";

        public const string Yes = "Y";

        public const string No = "N";

        public const string Default = "D";

        public const string Da = "D";
        
        public const string ActiveTxt = "Aktivna";
    }
}
