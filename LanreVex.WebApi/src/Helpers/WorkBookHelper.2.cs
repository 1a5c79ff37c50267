/*
 * Turns a list of benefited work-experience increases into Select2 key/value pairs. The value is
 * the increase as text, and the key comes from a localization-specific table. HR, MK, BG and BiH
 * have their own tables; every other localization uses the default one. An increase a table
 * doesn't list gets key "0", so different numbers can share that key.
 */
using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts.Common;
using static SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Helpers
{
    public class WorkBookHelper
    {
        /// <summary>
        /// Maps a localization to its key function; adding an entry here is enough for the lookup
        /// below to use it.
        /// </summary>
        private static readonly Dictionary<Code, Func<int, string>> LogicFromLocalizations = new Dictionary<Code, Func<int, string>>
        {
            {Code.HR, HRLogic},
            {Code.MK, MKLogic},
            {Code.BG, BGLogic},
            {Code.BiH, BALogic}
        };
        
        public static List<Select2Response> GetBenefitedExperienceIncreasesFromLocalization(List<int> increases, Code currentLocalization)
        {
            var result = new List<Select2Response>();
            // Falls back to DefaultLogic when the localization has no entry. Example for BG with
            // [15, 24, 18]: keys "1", "4" and "0", with values "15", "24" and "18".
            var localizationFunction = LogicFromLocalizations.ContainsKey(currentLocalization)
                ? LogicFromLocalizations[currentLocalization]
                : DefaultLogic;
            
            // Keeps input order and duplicates. A null list throws, and an empty list gives an
            // empty result.
            foreach (int increase in increases)
            {
                string increaseKey = localizationFunction.Invoke(increase);
                result.Add(new Select2Response
                {
                    Key = increaseKey,
                    Value = increase.ToString()
                });
            }

            return result;
        }
        
        /// <summary>
        /// HR skips 17, so 18 maps to "4" here but to "5" in the default table.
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
        
        private static string MKLogic(int increase)
        {
            switch (increase)
            {
                // Only MK lists 13, and it keys it with the letter "A".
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
        /// BG uses its own steps 15, 16, 20, 24 and 36, so 14 gives "0".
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
        
        /// <summary>
        /// BiH matches the default table and adds 24 as "6".
        /// </summary>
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

        /// <summary>
        /// Used for every localization not in the dictionary.
        /// </summary>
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
        
    }
}
