/*
 * Maps booleans to and from "T"/"F" flag strings. ToBool returns false for anything but an exact
 * "T", including null and lowercase "t".
 */
namespace LanreVex.WebApiDomain.Helpers
{
    // ReSharper disable once InconsistentNaming
    public static class SqlDataConverter
    {
        public static bool ToBool(string status)
        {
            return status == "T";
        }

        public static string ToString(bool flag)
        {
            return flag ? "T" : "F";
        }
    }
}
