using System;
using System.Globalization;

namespace LanreVex.WebApiDomain.Helpers
{
    /// <summary>
    /// Converts work hours between API decimal hours (e.g. 8.25 = eight hours and fifteen minutes)
    /// and Pantheon AcTime storage strings (e.g. "8.15" = 8 hours 15 minutes).
    /// </summary>
    public static class AcTimeFormatHelper
    {
        private const int MinutesPerHour = 60;

        /// <summary>Converts decimal hours from the API to the Pantheon AcTime format.</summary>
        public static string DecimalHoursToAcTimeString(decimal decimalHours)
        {
            int wholeHours = (int)decimalHours;
            // The fraction becomes rounded minutes: 8.25 -> "8.15", 7.5 -> "7.30". D2 keeps
            // single-digit minutes as two digits: 8.05 -> "8.03".
            int minutes = (int)Math.Round((decimalHours - wholeHours) * MinutesPerHour);
            return $"{wholeHours}.{minutes:D2}";
        }

        /// <summary>Converts Pantheon AcTime format string to decimal hours (8.25 = 8h 15min). Returns null if parsing fails.</summary>
        public static decimal? TryParseAcTimeToDecimalHours(string acTime)
        {
            if (string.IsNullOrEmpty(acTime))
                return null;

            string[] parts = acTime.Split('.');
            // Only exactly two minute digits below 60 are read as hours.minutes: "8.15" -> 8.25.
            // "8.5", "8" and "8.75" fall through to plain decimal parsing.
            if (parts.Length == 2 && parts[1].Length == 2
                && int.TryParse(parts[0], out int wholeHours)
                && int.TryParse(parts[1], out int minutes)
                && minutes >= 0 && minutes < MinutesPerHour)
            {
                return wholeHours + (minutes / (decimal)MinutesPerHour);
            }

            // The invariant culture makes "." the decimal separator whatever the server locale is.
            if (decimal.TryParse(acTime, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal directHours))
                return directHours;

            return null;
        }
    }
}
