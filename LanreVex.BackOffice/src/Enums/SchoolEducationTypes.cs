/*
 * Maps the two-digit codes 01 to 14 to localized school education labels.
 */
using System.Collections.Generic;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Enums
{
    public class SchoolEducationTypes
    {
        /// <summary>
        /// Keys keep their leading zero, so looking up "1" instead of "01" finds nothing, and the
        /// indexer then throws KeyNotFoundException. The labels are read once, at class
        /// initialisation.
        /// </summary>
        public static readonly Dictionary<string, string> Types = new Dictionary<string, string>
        {
            { "01", Localizer.Loc.SchoolEducation01 },
            { "02", Localizer.Loc.SchoolEducation02 },
            { "03", Localizer.Loc.SchoolEducation03 },
            { "04", Localizer.Loc.SchoolEducation04 },
            { "05", Localizer.Loc.SchoolEducation05 },
            { "06", Localizer.Loc.SchoolEducation06 },
            { "07", Localizer.Loc.SchoolEducation07 },
            { "08", Localizer.Loc.SchoolEducation08 },
            { "09", Localizer.Loc.SchoolEducation09 },
            { "10", Localizer.Loc.SchoolEducation10 },
            { "11", Localizer.Loc.SchoolEducation11 },
            { "12", Localizer.Loc.SchoolEducation12 },
            { "13", Localizer.Loc.SchoolEducation13 },
            { "14", Localizer.Loc.SchoolEducation14 }
        };
    }
}
