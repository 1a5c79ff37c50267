/*
 * Reads up to three runs of digits from a duration text as days, hours and minutes, in that order;
 * for example, "2d 5h 30m" gives (2, 5, 30).
 */
using System.Text.RegularExpressions;

namespace LanreVex.BackOffice.Helpers
{
    public static class DurationHelper
    {
        /// <summary>
        /// A missing run stays 0, and runs beyond the third are ignored.
        /// </summary>
        public static (int days, int hours, int minutes) GetDurationValues(string duration)
        {
            Regex regex = new Regex(@"\d+");
            MatchCollection matches = regex.Matches(duration);

            int days = 0, hours = 0, minutes = 0;

            if (matches.Count >= 1)
                days = int.Parse(matches[0].Value);

            if (matches.Count >= 2)
                hours = int.Parse(matches[1].Value);

            if (matches.Count >= 3)
                minutes = int.Parse(matches[2].Value);

            return (days, hours, minutes);
        }
    }
}
