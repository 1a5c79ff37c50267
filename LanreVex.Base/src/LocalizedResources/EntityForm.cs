using LanreVex_Data.Localizations;

namespace LanreVex.Base.LocalizedResources
{
    /// <summary>
    /// Form captions of the work-order forms. Each caption is the localizer's translation of its
    /// own name, so the class serves as a ResourceType of Display attributes.
    /// </summary>
    public static class EntityForm
    {
        public static string Description => Localizer.Loc.GetTranslation("Description");
        public static string Item => Localizer.Loc.GetTranslation("Item");
        public static string Notes => Localizer.Loc.GetTranslation("Notes");
        public static string Operation => Localizer.Loc.GetTranslation("Operation");
        public static string WorkOrder => Localizer.Loc.GetTranslation("WorkOrder");
    }
}
