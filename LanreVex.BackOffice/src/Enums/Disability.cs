/*
 * Lookup tables that map stored disability codes to localized display text for lists and
 * dropdowns. Each table is a static readonly field, so it is built once, when the class is first
 * used. The localized strings and the CurrentUser checks are read at that moment. CreationCauses
 * and Codes therefore keep the entries for whichever locale flag held then, even if it changes
 * later. Types also prefixes each label with its own code, so a user sees both.
 */
using LanreVex_Data.Localizations;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Enums
{
    public class Disability
    {
        /// <summary>
        /// Keys "01" to "11" are zero-padded strings, and each label repeats its key; for example,
        /// "03" shows as "03 - " followed by the third localized type.
        /// </summary>
        public static readonly Dictionary<string, string> Types =
            new Dictionary<string, string>
            {
                {"01", "01 - " + Localizer.Loc.DisabilityType1 },
                {"02", "02 - " + Localizer.Loc.DisabilityType2 },
                {"03", "03 - " + Localizer.Loc.DisabilityType3 },
                {"04", "04 - " + Localizer.Loc.DisabilityType4 },
                {"05", "05 - " + Localizer.Loc.DisabilityType5 },
                {"06", "06 - " + Localizer.Loc.DisabilityType6 },
                {"07", "07 - " + Localizer.Loc.DisabilityType7 },
                {"08", "08 - " + Localizer.Loc.DisabilityType8 },
                {"09", "09 - " + Localizer.Loc.DisabilityType9 },
                {"10", "10 - " + Localizer.Loc.DisabilityType10 },
                {"11", "11 - " + Localizer.Loc.DisabilityType11 },
            };

        /// <summary>
        /// Keys here are unpadded ("1" to "8") and the labels carry no code prefix, unlike Types.
        /// </summary>
        public static readonly Dictionary<string, string> PhysicalMalfunctions =
            new Dictionary<string, string>
            {
                {"1", Localizer.Loc.PhysicalMalfunction1},
                {"2", Localizer.Loc.PhysicalMalfunction2},
                {"3", Localizer.Loc.PhysicalMalfunction3},
                {"4", Localizer.Loc.PhysicalMalfunction4},
                {"5", Localizer.Loc.PhysicalMalfunction5},
                {"6", Localizer.Loc.PhysicalMalfunction6},
                {"7", Localizer.Loc.PhysicalMalfunction7},
                {"8", Localizer.Loc.PhysicalMalfunction8},
            };

        public static readonly Dictionary<string, string> CreationCauses = InitializeCreationCauses();

        /// <summary>
        /// Causes 1, 2, 3 and 6 are always present. Keys 4 and 5 are added only when
        /// CurrentUser.IsLocHR is true, so other users never see those two causes.
        /// </summary>
        private static Dictionary<string, string> InitializeCreationCauses()
        {
            var dictionary = new Dictionary<string, string>
            {
                { "1", Localizer.Loc.InjuryAtWork},
                { "2", Localizer.Loc.OccupationalDisease},
                { "3", Localizer.Loc.Disease},
                { "6", Localizer.Loc.ImminentDangerFromOccurringDisabiity},
            };

            if (CurrentUser.IsLocHR)
            {
                dictionary.Add("4", Localizer.Loc.InjuryOutsideOfWork); 
                dictionary.Add("5", Localizer.Loc.ProfessionIncompetenceAtWork); 
            }

            return dictionary;
        }

        public static readonly Dictionary<string, string> Codes = InitializeDisabiliyCodes();


        /// <summary>
        /// Picks one complete code set by locale: HR gets "0" to "3", MK gets only "S", and every
        /// other case gets "0" to "6". A key such as "4" therefore resolves only under the last
        /// set. The empty dictionary created first is always replaced by one of the three branches.
        /// </summary>
        private static Dictionary<string, string> InitializeDisabiliyCodes()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (CurrentUser.IsLocHR)
            {
                dictionary = new Dictionary<string, string>
                {
                    { "0", Localizer.Loc.DisabilityCodeHR0},
                    { "1", Localizer.Loc.DisabilityCodeHR1},
                    { "2", Localizer.Loc.DisabilityCodeHR2},
                    { "3", Localizer.Loc.DisabilityCodeHR3},
                };
            }
            else if (CurrentUser.IsLocMK)
            {
                dictionary = new Dictionary<string, string>
                {
                    { "S", Localizer.Loc.DisabilityCodeMKS},
                };
            }
            else
            {
                dictionary = new Dictionary<string, string>
                {
                    { "0", Localizer.Loc.DisabilityCodeSI0},
                    { "1", Localizer.Loc.DisabilityCodeSI1},
                    { "2", Localizer.Loc.DisabilityCodeSI2},
                    { "3", Localizer.Loc.DisabilityCodeSI3},
                    { "4", Localizer.Loc.DisabilityCodeSI4},
                    { "5", Localizer.Loc.DisabilityCodeSI5},
                    { "6", Localizer.Loc.DisabilityCodeSI6},
                };
            }
            return dictionary;
        }
    }
}
