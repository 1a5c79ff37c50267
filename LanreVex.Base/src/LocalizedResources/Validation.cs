using LanreVex_Data.Localizations;

namespace LanreVex.Base.LocalizedResources
{
    /// <summary>
    /// Validation messages of the work-order forms, each the localizer's translation of its own
    /// name, so the class serves as an ErrorMessageResourceType.
    /// </summary>
    public static class Validation
    {
        public static string OnlyDecimal => Localizer.Loc.GetTranslation("OnlyDecimal");
        public static string ReqField => Localizer.Loc.GetTranslation("ReqField");
    }
}
