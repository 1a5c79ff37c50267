using System.Linq;
using System.Web;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// The current language's translations as a script for the page: it sets the object Loc,
        /// keyed by the lower-case text key.
        /// </summary>
        public static string GetClientLocalization()
        {
            var entries = _translations[CurrentLanguage].Select(t => HttpUtility.JavaScriptStringEncode(t.Key, true) + ":" + HttpUtility.JavaScriptStringEncode(t.Value, true));
            return "var Loc = {" + string.Join(",", entries) + "};";
        }
    }
} }
