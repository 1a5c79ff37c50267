/*
 * String codes "1" to "6" name the examination kinds, from First through Control, kept as
 * constants.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class ExaminationType
    {
        public const string First = "1";
        public const string Periodic = "2";
        public const string Extraordinary = "3";
        public const string Preventive = "4";
        public const string Regular = "5";
        public const string Control = "6";
    }
}
