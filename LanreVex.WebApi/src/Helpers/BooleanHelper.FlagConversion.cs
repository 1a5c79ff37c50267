/*
 * Maps single-letter flags to bool and back: exactly "T", "D" or "Y" read as true, and anything
 * else (lowercase, null, "F") reads as false. Bools write back only "T" or "F".
 */
namespace LanreVex.WebApi.Helpers
{
    public static class BooleanHelper
    {
        public static bool FlagToBoolean(this string value)
        {
            if (value == "T" || value == "D" || value == "Y")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string BooleanToFlag(this bool value)
        {
            if (!value)
            {
                return "F";
            }

            return "T";
        }
    }
}
