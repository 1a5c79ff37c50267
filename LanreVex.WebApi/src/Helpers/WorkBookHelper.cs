/*
 * Converts benefited-experience increase values into localization-specific keys. A dictionary
 * picks a switch function for the HR, MK, BG and BA codes, and DefaultLogic for every other code.
 * Both public lookup methods use that same selection. GetBeneLOSCalculation separately works on a
 * years-months-days length-of-service string, using a 360-day year of 30-day months.
 */
using LanreVex.WebApi.Contracts.Common;
using static SELTATIX.Contracts.Enums.Localization;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Helpers
{
    public class WorkBookHelper
    {
        /// <summary>
        /// A localization missing from this dictionary quietly uses DefaultLogic, so supporting a
        /// new one means adding its function here.
        /// </summary>
        private static readonly Dictionary<SELTATIX.Contracts.Enums.Localization.Code, Func<int, string>> LogicFromLocalizations = new()
        {
            { SELTATIX.Contracts.Enums.Localization.Code.HR, HRLogic },
            { SELTATIX.Contracts.Enums.Localization.Code.MK, MKLogic },
            { SELTATIX.Contracts.Enums.Localization.Code.BG, BGLogic },
            { SELTATIX.Contracts.Enums.Localization.Code.BA, BALogic }
        };


        /// <summary>
        /// Produces one Select2Response per input value, in input order. Key is the mapped code and
        /// Value is the original number as text. Duplicate inputs give duplicate entries, and a
        /// null list throws when the loop starts.
        /// </summary>
        public static List<Select2Response> GetBenefitedExperienceIncreasesFromLocalization(List<int> increases, Code currentLocalization)
        {
            var result = new List<Select2Response>();
            var logicFunc = LogicFromLocalizations.ContainsKey(currentLocalization) ? LogicFromLocalizations[currentLocalization] : DefaultLogic;
            foreach (var increase in increases)
            {
                string key = logicFunc(increase);
                result.Add(new Select2Response()
                {
                    Key = key,
                    Value = increase.ToString()
                });
            }
            return result;
        }
        /// <summary>
        /// Unlisted values, including 12, 13 and 17, map to "0"; for example, 16 gives "3".
        /// </summary>
        private static string HRLogic(int increase)
        {
            switch (increase)
            {
                case 14://2-4
                    return "1";
                case 15://5-7
                    return "2";
                case 16://8-10
                    return "3";
                case 18://> 10
                    return "4";
                case 12:
                case 13:
                case 17:
                default:
                    return "0";
            }
        }
        /// <summary>
        /// This is the only mapping that yields a letter: 13 gives "A", and other unlisted values
        /// give "0".
        /// </summary>
        private static string MKLogic(int increase)
        {
            switch (increase)
            {
                case 13://Без работно искуство
                    return "A";
                case 14://0-1
                    return "1";
                case 15://2-5
                    return "2";
                case 16://6-9
                    return "3";
                case 17://10-14
                    return "4";
                case 18://15+
                    return "5";
                case 12:
                default:
                    return "0";
            }
        }

        /// <summary>
        /// BG keys off different inputs (15, 16, 20, 24, 36), so 14 and 17 map to "0" here, while
        /// the default mapping turns them into "1" and "4".
        /// </summary>
        private static string BGLogic(int increase)
        {
            switch (increase)
            {
                case 15://<10
                    return "1";
                case 16://10-15
                    return "2";
                case 20://15-20
                    return "3";
                case 24://20-25
                    return "4";
                case 36://>25
                    return "5";
                case 17:
                case 18:
                case 13:
                case 14:
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Gives the same keys as DefaultLogic for 14 to 18, and adds 24 mapping to "6".
        /// </summary>
        private static string BALogic(int increase)
        {
            switch (increase)
            {
                case 14://≤1 i ≤9 месеци
                    return "1";
                case 15://2-5
                    return "2";
                case 16://6-10
                    return "3";
                case 17://11-20
                    return "4";
                case 18://21-30
                    return "5";
                case 24://>30
                    return "6";
                case 12:
                case 13:
                default:
                    return "0";
            }
        }

        private static string DefaultLogic(int increase)
        {
            switch (increase)
            {
                case 14://≤1 i ≤ 9 месеци
                    return "1";
                case 15://≤5 i 6-12 месеци
                    return "2";
                case 16://≤10 i 12-24 месеци
                    return "3";
                case 17://≤20 i 24-36 месеци
                    return "4";
                case 18://≤30 i> 36 месеци
                    return "5";
                case 12:
                case 13:
                default:
                    return "0";
            }
        }

        /// <summary>
        /// The single-value form of the lookup used by
        /// GetBenefitedExperienceIncreasesFromLocalization, with the same fallback to DefaultLogic.
        /// </summary>
        public static string GetBenefitedExperienceIncKey(int increase, Code localization)
        {
            var logicFunc = LogicFromLocalizations.ContainsKey(localization) ? LogicFromLocalizations[localization] : DefaultLogic;
            return logicFunc(increase);
        }

        public static string? GetBeneLOSCalculation(string los, int beneLOSMonths)
        {
            // Expects at least three '-'-separated integer parts. Fewer parts, or any non-integer
            // part, returns null, and parts after the third are ignored.
            var losParts = los.Split('-');
            if (losParts.Length < 3)
                return null;
            if ((!int.TryParse(losParts[0], out int years) || !int.TryParse(losParts[1], out int months) || !int.TryParse(losParts[2], out int days)))
                return null;

            // For example, "01-06-00" gives 360 + 180 = 540 days. With beneLOSMonths 15, 15/12 *
            // 540 - 540 = 135, which formats as "00-04-15". With 12 months the result is
            // "00-00-00".
            int losNumber = (years * 360 + months * 30 + days);
            // The int casts truncate the float result toward zero before it is split into 360-day
            // years, 30-day months and the remaining days.
            float percCalculation = ((float)beneLOSMonths / 12 * (float)losNumber) - losNumber;
            return $"{((int)percCalculation) / 360:D2}-{(((int)percCalculation) % 360) / 30:D2}-{(((int)percCalculation) % 360) % 30:D2}";

        }
    }
}
