/*
 * Converts between single-letter string flags and bool.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class BooleanHelper
    {
        /// <summary>
        /// The check is case-sensitive: only T, D, Y and S are true, and null, lowercase or any
        /// other value is false.
        /// </summary>
        public static bool FlagToBoolean(string value)
        {
            if (value == "T" || value == "D" || value == "Y" || value == "S")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string BooleanToFlag(bool value)
        {
            if (!value)
            {
                return "F";
            }
            else
            {
                return "T";
            }
        }

        /// <summary>
        /// Consent flags use S and Z, not the T and F of BooleanToFlag.
        /// </summary>
        public static string BooleanToConsentFlag(bool value)
        {
            if (!value)
            {
                return "Z";
            }
            else
            {
                return "S";
            }
        }
    }
}
