/*
 * Builds the list of filter operations a grid offers for a column, chosen by the column's data
 * type; each entry pairs a code with a label from Localizer.Loc. Text columns get eight
 * operations, and number and dateTime columns get six each. The labels are shared across types,
 * while each code carries a type prefix such as "number", so a code alone names both the type and
 * the operation.
 */
using System.Collections.Generic;

using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public static class DataFilterHelper
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "Text" or null falls to the default and yields
        /// an empty list rather than an error.
        /// </summary>
        public static List<FilterCriteria> GetCriteria(string dataType)
        {
            switch (dataType)
            {
                case "text":
                    return GetTextCriteria();
                case "number":
                    return GetNumberCriteria();
                case "dateTime":
                    return GetDateTimeCriteria();
                default:
                    return new List<FilterCriteria>();
            }
        }

        /// <summary>
        /// A new list is built on every call, so callers may change it freely. Labels are read at
        /// call time and follow the current localization.
        /// </summary>
        public static List<FilterCriteria> GetTextCriteria()
        {
            return new List<FilterCriteria>
            {
                new FilterCriteria {CriteriaCode = "textStartWith", Text = Localizer.Loc.FilterStartsWith},
                new FilterCriteria {CriteriaCode = "textEqual", Text = Localizer.Loc.FilterEqual},
                new FilterCriteria {CriteriaCode = "textEmpty", Text = Localizer.Loc.FilterEmpty},
                new FilterCriteria {CriteriaCode = "textNonEmpty", Text = Localizer.Loc.FilterNotEmpty},
                new FilterCriteria {CriteriaCode = "textContains", Text = Localizer.Loc.FilterContains},
                new FilterCriteria {CriteriaCode = "textNotContains", Text = Localizer.Loc.FilterNotContains},
                new FilterCriteria {CriteriaCode = "textEndsWith", Text = Localizer.Loc.FilterEndsWith},
                new FilterCriteria {CriteriaCode = "textNotEqual", Text = Localizer.Loc.FilterNotEqual}
            };
        }

        /// <summary>
        /// Uses the same labels as the dateTime set; only the code prefix differs, for example
        /// numberEqual versus dateTimeEqual.
        /// </summary>
        public static List<FilterCriteria> GetNumberCriteria()
        {
            return new List<FilterCriteria>
            {
                new FilterCriteria {CriteriaCode = "numberEqual", Text = Localizer.Loc.FilterEqual},
                new FilterCriteria {CriteriaCode = "numberNotEqual", Text = Localizer.Loc.FilterNotEqual},
                new FilterCriteria {CriteriaCode = "numberGreaterThan", Text = Localizer.Loc.FilterGreaterThan},
                new FilterCriteria {CriteriaCode = "numberLessThan", Text = Localizer.Loc.FilterLessThan},
                new FilterCriteria {CriteriaCode = "numberBetween", Text = Localizer.Loc.FilterBetween},
                new FilterCriteria {CriteriaCode = "numberOutside", Text = Localizer.Loc.FilterOutside}
            };
        }

        /// <summary>
        /// Mirrors GetNumberCriteria entry for entry, in the same order, with the prefix dateTime.
        /// </summary>
        public static List<FilterCriteria> GetDateTimeCriteria()
        {
            return new List<FilterCriteria>
            {
                new FilterCriteria {CriteriaCode = "dateTimeEqual", Text = Localizer.Loc.FilterEqual},
                new FilterCriteria {CriteriaCode = "dateTimeNotEqual", Text = Localizer.Loc.FilterNotEqual},
                new FilterCriteria {CriteriaCode = "dateTimeGreaterThan", Text = Localizer.Loc.FilterGreaterThan},
                new FilterCriteria {CriteriaCode = "dateTimeLessThan", Text = Localizer.Loc.FilterLessThan},
                new FilterCriteria {CriteriaCode = "dateTimeBetween", Text = Localizer.Loc.FilterBetween},
                new FilterCriteria {CriteriaCode = "dateTimeOutside", Text = Localizer.Loc.FilterOutside}
            };
        }
    }
}
