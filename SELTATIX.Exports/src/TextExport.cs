/*
 * Exposes one static method returning the string property AboutPantheon read from Localizer.Loc.
 */
using LanreVex_Data.Localizations;

namespace SELTATIX.Exports
{
    public sealed class TextExport
    {
        public static string TestTranslation()
        {
            return Localizer.Loc.AboutPantheon;
        }
    }
}
