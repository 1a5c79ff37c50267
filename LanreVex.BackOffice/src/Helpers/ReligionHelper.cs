/*
 * Returns the religion options as pairs of a one-letter code ("C", "O", "I" or "J") and a
 * localized name, built fresh on each call.
 */
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.BackOffice.Helpers
{
    public static class ReligionHelper
    {
        public static List<KeyValuePair<string, string>> GetReligions()
        {
            return new Dictionary<string, string>()
            {
               {"C", Loc.ReligionChristian},
               {"O", Loc.ReligionOrthodox},
               {"I", Loc.ReligionIslamic},
               {"J", Loc.ReligionJewish}
            }.ToList();
        }
    }
}
