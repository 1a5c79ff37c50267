/*
 * Holds the two calendar set type codes, K and R.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class SetCalendarType
    {
        public const string TypeK = "K";
        public const string TypeR = "R";
    }
}
