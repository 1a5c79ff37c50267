/*
 * Converts between bool and the "T"/"F" text flags. Only an exact "T" reads as true.
 */
using Newtonsoft.Json.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class SqlDataConverter
    {
        public static bool ToBool(string status)
        {
            return status == "T" ? true : false;
        }

        public static string ToString(bool flag)
        {
            return flag ? "T" : "F";
        }
    }
}
