using System;
using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    public static class RoundingHelper
    {
        /// <summary>
        /// Counts the significant decimal places of a rounding step. The invariant culture fixes
        /// '.' as the separator, and trailing zeros are dropped. For example, 0.050m gives "050"
        /// then "05", so 2. Both 1m and 10.00m give 0.
        /// </summary>
        public static int GetNumberOfDecimals(decimal round)
        {
            var splitted = round
                .ToString(
                    System.Globalization.CultureInfo.InvariantCulture
                ).Split('.');

            if (splitted.Length < 2)
            {
                return 0;
            }

            return splitted[1].TrimEnd('0').Length;
        }
    }
}
