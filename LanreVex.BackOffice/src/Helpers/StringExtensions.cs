/*
 * Formatting helpers for view text: comma lists, Pascal-case names, menu captions, minutes shown
 * as hours and minutes, and localized report and day names.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex_Data.Localizations;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace LanreVex.BackOffice.Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// Puts a space before every capital and trims, so "ABCName" becomes "A B C Name" and
        /// consecutive capitals are split.
        /// </summary>
        /// <summary>
        /// Drops the comma-separated part equal to part, e.g. "Ana Novak, Main 1" without "Ana Novak"
        /// gives "Main 1".
        /// </summary>
        public static string RemoveCommaPart(this string value, string part) =>
            value == null ? null : string.Join(", ", value.Split(',').Select(p => p.Trim()).Where(p => p != (part ?? string.Empty).Trim()));

        /// <summary>
        /// "OnSiteWork" first becomes " On Site Work", and the trim drops the leading space. A
        /// string without capitals comes back unchanged.
        /// </summary>
        public static string SeparatePascalCase(this string value) => Regex.Replace(value, "([A-Z])", " $1").Trim();

        /// <summary>
        /// A caption longer than 27 characters keeps its first 27 and gets " ..." appended. Null,
        /// empty and shorter values are returned as they are.
        /// </summary>
        public static string SetMenuNameLength(this string value)
        {
            if (!string.IsNullOrEmpty(value) && value.Length > 27)
            {
                return $"{value.Substring(0, 27)} ...";
            }
            return value;
        }

        /// <summary>
        /// Division truncates toward zero, so both parts share a sign and one leading minus covers
        /// them: -75 gives "-01:15", 125 gives "02:05", and 6000 gives "100:00".
        /// </summary>
        public static string DisplayTimeFormat(this int minutes) => $"{(minutes < 0 ? "-" : string.Empty)}{Math.Abs(minutes / 60):D2}:{Math.Abs(minutes % 60):D2}";

        public static string GetTravelOrderReportName(this Code loc)
        {
            // Only the RS, HR and BA codes have report names; any other code gives an empty
            // string.
            switch (loc)
            {
                case Code.RS:
                    return Localizer.Loc.BusinessTravelOrders;
                case Code.HR:
                    return Localizer.Loc.PrintoutOfTravelOrder;
                case Code.BA: return "3CC";
                default:
                    return string.Empty;
            }
        }

        public static string GetDayName(this DateTime date)
        {
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return Localizer.Loc.DayMonday;
                case DayOfWeek.Tuesday:
                    return Localizer.Loc.DayTuesday;
                case DayOfWeek.Wednesday:
                    return Localizer.Loc.DayWednesday;
                case DayOfWeek.Thursday:
                    return Localizer.Loc.DayThursday;
                case DayOfWeek.Friday:
                    return Localizer.Loc.DayFriday;
                case DayOfWeek.Saturday:
                    return Localizer.Loc.DaySaturday;
                case DayOfWeek.Sunday:
                    return Localizer.Loc.DaySunday;
                // DateTime.DayOfWeek is always one of the seven cases above, so for real dates
                // this branch is not reached.
                default:
                    return Localizer.Loc.DayMonday;
            }
        }
    }
}
