/*
 * Supplies relative-type options as pairs of a key "1" to "6" and a localized label, and finds a
 * label by key.
 */
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.BackOffice.Helpers
{
    public static class RelativeTypesHelper
    {
        /// <summary>
        /// A new list is built on every call, reading the labels from Loc at that moment.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetRelativeTypes()
        {
            return new Dictionary<string, string>()
            {
               {"1", Loc.Spouse},
               {"2", Loc.Child},
               {"3", Loc.Parent},
               {"4", Loc.Other },
               {"5", Loc.DisabledChildOverEighteen},
               {"6", Loc.OtherFamilyMemberOverEighteen}
            }.ToList();
        }

        public static string GetRelativeValueByKey(string key)
        {
            // An unknown or null key gives a default pair whose Value is null, so the result is an
            // empty string.
            return GetRelativeTypes().Where(x => x.Key == key).FirstOrDefault().Value ?? string.Empty;
        }
    }
}
