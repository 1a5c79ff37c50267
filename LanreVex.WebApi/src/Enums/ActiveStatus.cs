/*
 * Holds single-letter string codes for active, inactive and closed status.
 */
namespace LanreVex.WebApi.Enums
{
    public static class ActiveStatus
    {
        public const string Active = "T";
        public const string Inactive = "F";
        public const string Closed = "Z";
    }
}
