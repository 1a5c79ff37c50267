/*
 * Converts between an integer increase and a short string key whose meaning depends on the current
 * user's localization, in both directions. Each direction has a dictionary from localization code
 * to a mapping function, plus a default function for any localization without an entry.
 * GetBenefitedExperienceIncreasesFromLocalization turns a list of increases into lookup items for
 * display. GetBenefitedExperienceIncreseByLocalization turns a stored key back into its increase.
 * The forward and reverse functions for one code must stay paired, so that a key produced by one
 * gives back the same increase from the other.
 */
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    using static SELTATIX.Contracts.Enums.Localization;

    public static class BenefitedExperienceHelper
    {
        /// <summary>
        /// Forward mappings keyed by localization. A localization missing here falls back to
        /// DefaultLogic, so a code added to this dictionary also needs a matching entry in
        /// LogicByLocalizations.
        /// </summary>
        private static readonly Dictionary<Code, Func<int, string>> LogicFromLocalizations = new Dictionary<Code, Func<int, string>>
        {
            { Code.HR, HRLogic },
            { Code.MK, MKLogic },
            { Code.BG, BGLogic },
            { Code.BA, BALogic }
        };

        /// <summary>
        /// Reverse mappings. Each entry must invert the function registered under the same code
        /// above, otherwise a saved key is read back as a different increase.
        /// </summary>
        private static readonly Dictionary<Code, Func<string, int>> LogicByLocalizations = new Dictionary<Code, Func<string, int>>
        {
            { Code.HR, IncreaseMonthsHRLogic },
            { Code.MK, IncreaseMonthsMKLogic },
            { Code.BG, IncreaseMonthsBGLogic },
            { Code.BA, IncreaseMonthsBALogic }
        };

        public static List<BenefitedExperienceIncLookupItem> GetBenefitedExperienceIncreasesFromLocalization(List<int> increases)
        {
            var increasesLookupItems = new List<BenefitedExperienceIncLookupItem>();
            var currentLocalization = CurrentUser.Localization;
            // Any localization other than the four registered codes uses DefaultLogic, which gives
            // keys only for 14 through 18.
            var logicForLocalization = LogicFromLocalizations.ContainsKey(currentLocalization) ? LogicFromLocalizations[currentLocalization] : DefaultLogic;
            // A null list throws NullReferenceException here, and an empty list returns an empty
            // result. Items keep the input order, and duplicates are not merged.
            foreach (var increase in increases)
            {
                var key = logicForLocalization(increase);

                // Unmapped increases get key "0" and the NoIncrease label; others put the increase
                // itself into From12ToNMonths. Example under BG: 24 gives key "4" and the template
                // with {0} replaced by "24", while 17 gives key "0" and NoIncrease.
                increasesLookupItems.Add(new BenefitedExperienceIncLookupItem()
                {
                    Key = key,
                    Value = key == "0" ? Loc.NoIncrease : Loc.From12ToNMonths.Replace("{0}", increase.ToString()),
                    Increase = increase
                });
            }

            return increasesLookupItems;
        }

        public static int GetBenefitedExperienceIncreseByLocalization(string beneLOSInc)
        {
            var currentLocalization = CurrentUser.Localization;
            // Same fallback rule as the forward path, here using IncreaseMonthsDefaultLogic.
            var logicForLocalization = LogicByLocalizations.ContainsKey(currentLocalization) ? LogicByLocalizations[currentLocalization] : IncreaseMonthsDefaultLogic;

            return logicForLocalization(beneLOSInc);
        }

        /// <summary>
        /// HR has no entry for 17, so 17 maps to "0" like every other unlisted value.
        /// </summary>
        private static string HRLogic(int increase)
        {
            switch (increase)
            {
                case 14:
                    return "1";
                case 15:
                    return "2";
                case 16:
                    return "3";
                case 18:
                    return "4";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Only MK uses a non-digit key, "A" for 13, so stored keys for this localization are not
        /// all numeric.
        /// </summary>
        private static string MKLogic(int increase)
        {
            switch (increase)
            {
                case 13:
                    return "A";
                case 14:
                    return "1";
                case 15:
                    return "2";
                case 16:
                    return "3";
                case 17:
                    return "4";
                case 18:
                    return "5";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// BG keys jump from 16 to 20, 24 and 36 rather than running one per step.
        /// </summary>
        private static string BGLogic(int increase)
        {
            switch (increase)
            {
                case 15:
                    return "1";
                case 16:
                    return "2";
                case 20:
                    return "3";
                case 24:
                    return "4";
                case 36:
                    return "5";
                default:
                    return "0";
            }
        }

        private static string BALogic(int increase)
        {
            switch (increase)
            {
                case 14:
                    return "1";
                case 15:
                    return "2";
                case 16:
                    return "3";
                case 17:
                    return "4";
                case 18:
                    return "5";
                case 24:
                    return "6";
                default:
                    return "0";
            }
        }

        private static string DefaultLogic(int increase)
        {
            switch (increase)
            {
                case 14:
                    return "1";
                case 15:
                    return "2";
                case 16:
                    return "3";
                case 17:
                    return "4";
                case 18:
                    return "5";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Any unrecognised key returns 12, including "0" and null, since a null string falls to
        /// default. An increase that mapped forward to "0" therefore comes back as 12, not as its
        /// original value. Example under HR: 17 gives "0", which gives 12.
        /// </summary>
        private static int IncreaseMonthsHRLogic(string increaseByLocalization)
        {
            switch (increaseByLocalization)
            {
                case "1":
                    return 14;
                case "2":
                    return 15;
                case "3":
                    return 16;
                case "4":
                    return 18;
                default:
                    return 12;
            }
        }

        /// <summary>
        /// Example round trip: 13 gives "A", and "A" gives 13.
        /// </summary>
        private static int IncreaseMonthsMKLogic(string increaseByLocalization)
        {
            switch (increaseByLocalization)
            {
                case "A":
                    return 13;
                case "1":
                    return 14;
                case "2":
                    return 15;
                case "3":
                    return 16;
                case "4":
                    return 17;
                case "5":
                    return 18;
                default:
                    return 12;
            }
        }

        private static int IncreaseMonthsBGLogic(string increaseByLocalization)
        {
            switch (increaseByLocalization)
            {
                case "1":
                    return 15;
                case "2":
                    return 16;
                case "3":
                    return 20;
                case "4":
                    return 24;
                case "5":
                    return 36;
                default:
                    return 12;
            }
        }

        private static int IncreaseMonthsBALogic(string increaseByLocalization)
        {
            switch (increaseByLocalization)
            {
                case "1":
                    return 14;
                case "2":
                    return 15;
                case "3":
                    return 16;
                case "4":
                    return 17;
                case "5":
                    return 18;
                case "6":
                    return 24;
                default:
                    return 12;
            }
        }

        /// <summary>
        /// Mirror of DefaultLogic: "1" to "5" return 14 to 18.
        /// </summary>
        private static int IncreaseMonthsDefaultLogic(string increaseByLocalization)
        {
            switch (increaseByLocalization)
            {
                case "1":
                    return 14;
                case "2":
                    return 15;
                case "3":
                    return 16;
                case "4":
                    return 17;
                case "5":
                    return 18;
                default:
                    return 12;
            }
        }
    }
}
