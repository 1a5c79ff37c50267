/*
 * Integer settings for menu labels: a 27-character name length and a zero start index.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class NavigationSetting
    {
        public const int MenuNameLength = 27;
        public const int StartIndexLetter = 0;
    }
}
