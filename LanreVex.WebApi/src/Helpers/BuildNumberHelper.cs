/*
 * Formats raw build numbers into dotted version strings.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class BuildNumberHelper
    {
        public static string WebBuildVersion(string value)
        {
            // Only a seven-character value is split 2-1-2-2, so 2310501 becomes 23.1.05.01. Null
            // and other lengths come back unchanged.
            if(value != null && value.Length == 7)
            {
                return value.Substring(0, 2) + '.' + value.Substring(2, 1) + '.' + value.Substring(3, 2) + '.' + value.Substring(5, 2);
            }

            return value;                   
        }

        public static string DbBuildVersion(int value)
        {
            if(value != 0 && value.ToString().Length >= 2)
            {
                // Drops the first two digits and puts a dot after each pair, then trims the last
                // character. For example 181234 gives 1234, then 12.34., then 10.0.12.34.
                var withoutFirstTwo = value.ToString().Remove(0, 2);
                var splitedWithDots = System.Text.RegularExpressions.Regex.Replace(withoutFirstTwo, ".{2}", "$0.");
                splitedWithDots = splitedWithDots.Remove(splitedWithDots.Length - 1, 1);

                return "10.0." + string.Join(".", splitedWithDots);
            }

            return value.ToString();      
        }
    }
}
