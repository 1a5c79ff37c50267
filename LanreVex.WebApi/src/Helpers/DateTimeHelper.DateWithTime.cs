/*
 * Date and time helpers: the day-first formats accepted for parsing, combining a date with an
 * optional time of day, and truncating to whole minutes.
 */
using System;

namespace LanreVex.WebApi.Helpers
{
    public static class DateTimeHelper
    {
        public static readonly string[] SupportedDateFormats =
            {
                "dd.MM.yyyy",
                "d.M.yyyy",
                "dd.MM.yy",
                "d.M.yy",
                "dd/MM/yyyy",
                "d/M/yyyy",
                "yyyy-MM-dd"
            };

        public static DateTime? ToDateWithTime(DateTime? date, TimeSpan? time)
        {
            if (!date.HasValue)
            {
                return null;
            }

            if (time.HasValue)
            {
                // The span is added to whatever time the date already holds, and Kind is kept.
                return date.Value.Add(time.Value);
            }

            return date;
        }

        public static DateTime? TrimToMinutes(DateTime? date)
        {
            if (!date.HasValue || date == null)
            {
                return null;
            }

            // Zeroes seconds and everything smaller: 10:15:42.5 becomes 10:15:00 with the same
            // Kind.
            return new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, date.Value.Hour, date.Value.Minute, 0, date.Value.Kind);
        }
    }
}
