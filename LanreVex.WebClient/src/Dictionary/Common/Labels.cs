using LanreVex_Data.Localizations;

namespace LanreVex.WebClient.Dictionary.Common
{
    /// <summary>
    /// Common field labels, each the localizer's translation of its own name.
    /// </summary>
    public static class Labels
    {
        public static string AnQid => Localizer.Loc.GetTranslation("AnQid");
        public static string IsDefault => Localizer.Loc.GetTranslation("IsDefault");
    }
}
