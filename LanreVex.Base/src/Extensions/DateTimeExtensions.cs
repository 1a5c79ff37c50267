using System;
using System.Globalization;

namespace LanreVex.Base.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Moves the date forward to the last day of its week, the day before the culture's
        /// FirstDayOfWeek. It then counts whole weeks from the 1st, and the result is 1-based.
        /// </summary>
        public static int GetWeekOfMonth(this DateTime date)
        {
            DateTime beginningOfMonth = new DateTime(date.Year, date.Month, 1);

            while (date.Date.AddDays(1).DayOfWeek != CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
                date = date.AddDays(1);

            return (int)Math.Truncate((double)date.Subtract(beginningOfMonth).TotalDays / 7f) + 1;
        }

        /// <summary>
        /// Converts date to provided unix time per miliseconds
        /// </summary>
        public static long ToUnixTime(this DateTime date)
        {
            // No time zone conversion is done; the difference is taken from the date's value as it
            // stands, whatever its Kind.
            DateTime UnixTime = new DateTime(1970, 1, 1);
            return (long)(Math.Round((date - UnixTime).TotalMilliseconds));
        }

        /// <summary>
        /// Converts provided unix time (miliseconds) to date object
        /// </summary>
        public static DateTime FromUnixTime(this DateTime date, long miliseconds)
        {
            date = new DateTime(1970, 1, 1);
            return date.AddMilliseconds(miliseconds);
        }

        /// <summary>
        /// Converts provided unix time (miliseconds) to date object (static)
        /// </summary>
        public static DateTime FromUnixTime(long miliseconds)
        {
            DateTime date = new DateTime(1970, 1, 1);
            return date.AddMilliseconds(miliseconds);
        }

        /// <summary>
        /// Returns number of days in same year
        /// </summary>
        public static int GetDaysInYear(this DateTime date)
        {
            // Counts days between Jan 1 and the next Jan 1, giving 365 or 366.
            DateTime year = new DateTime(date.Year, 1, 1);
            DateTime nextYear = new DateTime(date.Year + 1, 1, 1);
            return (nextYear - year).Days;

        }


    }
}
