/*
 * Extension helpers for dates: formatting a date for URLs, forgiving parsing of typed date
 * strings, and a localized weekday lookup with keys 1 to 7 for Monday to Sunday and key 9 for the
 * DayAll entry. TranslateDay reuses that lookup.
 */
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    public static class DateTimeHelper
    {
        public static string ToUrlDate(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The text is cleaned before parsing: ". " becomes ".", then it is cut to 11 characters
        /// and trimmed. For example, "12. 05. 2023 10:00" becomes "12.05.2023" and parses with
        /// "dd.MM.yyyy". The null provider means the current culture is used.
        /// </summary>
        public static DateTime? GetDate(this string dateString, string format, DateTime? defaultDate = default(DateTime?))
        {
            var tempDate = dateString?.Replace(". ", ".");
            if (tempDate?.Length > 11)
            {
                tempDate = tempDate.Substring(0, 11);
            }

            tempDate = tempDate?.Trim();

            DateTime date = default(DateTime);
            if (!string.IsNullOrEmpty(tempDate))
            {
                DateTime.TryParseExact(tempDate,
                    format,
                    null,
                    System.Globalization.DateTimeStyles.None,
                    out date);
            }

            // A failed parse leaves date at default(DateTime), so failed, null and empty input all
            // return defaultDate. A string that really parses to DateTime.MinValue is handled the
            // same way.
            if (date != default(DateTime))
            {
                return date;
            }

            return defaultDate;
        }

        public static IEnumerable<LookupItemResponse> GetWeekdays(bool includeDayAll = true)
        {
            var dayOfWeek = new List<LookupItemResponse>
            {
                new LookupItemResponse(1, Localizer.Loc.DayMonday),
                new LookupItemResponse(2, Localizer.Loc.DayTuesday),
                new LookupItemResponse(3, Localizer.Loc.DayWednesday),
                new LookupItemResponse(4, Localizer.Loc.DayThursday),
                new LookupItemResponse(5, Localizer.Loc.DayFriday),
                new LookupItemResponse(6, Localizer.Loc.DaySaturday),
                new LookupItemResponse(7, Localizer.Loc.DaySunday)
            };

            if (includeDayAll)
            {
                dayOfWeek.Add(new LookupItemResponse(9, Localizer.Loc.DayAll));
            }

            return dayOfWeek.OrderBy(o => o.Key);
        }

        /// <summary>
        /// The lookup includes key 9, so TranslateDay(9) returns the DayAll text; any other unknown
        /// day gives an empty string.
        /// </summary>
        public static string TranslateDay(int day)
        {
            var weekDay = GetWeekdays().FirstOrDefault(q => (int)q.Key == day);
            return weekDay?.Name ?? String.Empty;
        }
    }
}
