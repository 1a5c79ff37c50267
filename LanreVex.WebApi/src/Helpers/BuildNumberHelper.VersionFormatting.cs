/*
 * Formats numeric build identifiers as dotted version strings for the web and database builds.
 */
using System;
using System.Text.RegularExpressions;

namespace LanreVex.WebApi.Helpers
{
    public static class BuildNumberHelper
    {
        public static string WebBuildVersion(string value)
        {
            if (value is not null and { Length: 7 })
            {
                return value.Substring(0, 2) + "." +
                       value.Substring(2, 1) + "." +
                       value.Substring(3, 2) + "." +
                       value.Substring(5, 2);
            }
            return value;
        }

        public static string DbBuildVersion(int value)
        {
            if (value == default || value.ToString().Length < 2)
            {
                return value.ToString();
            }
            // Example: 12345678 loses "12" and becomes "34.56.78." after the regex. The trailing
            // dot is then dropped and "10.0.34.56.78" is returned.
            string stringValue = value.ToString().Remove(0, 2);
            string stringValueWithDots = Regex.Replace(stringValue, ".{2}", "$0.");
            stringValueWithDots = stringValueWithDots.Remove(stringValueWithDots.Length - 1, 1);
            return "10.0." + string.Join(".", new[] { stringValueWithDots });
        }
    }
}
