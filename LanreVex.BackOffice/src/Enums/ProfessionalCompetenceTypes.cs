/*
 * Maps the single-digit codes 0 to 9 to localized professional competence labels in one shared
 * dictionary.
 */
using System.Collections.Generic;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Enums
{
    public class ProfessionalCompetenceTypes
    {
        /// <summary>
        /// The labels are read from Localizer.Loc once, when the class initialises. Looking up a
        /// missing code with the indexer throws KeyNotFoundException; TryGetValue avoids that.
        /// </summary>
        public static readonly Dictionary<string, string> Types = new Dictionary<string, string>
        {
            { "0", Localizer.Loc.ProfessionalCompetence0 },
            { "1", Localizer.Loc.ProfessionalCompetence1 },
            { "2", Localizer.Loc.ProfessionalCompetence2 },
            { "3", Localizer.Loc.ProfessionalCompetence3 },
            { "4", Localizer.Loc.ProfessionalCompetence4 },
            { "5", Localizer.Loc.ProfessionalCompetence5 },
            { "6", Localizer.Loc.ProfessionalCompetence6 },
            { "7", Localizer.Loc.ProfessionalCompetence7 },
            { "8", Localizer.Loc.ProfessionalCompetence8 },
            { "9", Localizer.Loc.ProfessionalCompetence9 }
        };
    }
}
