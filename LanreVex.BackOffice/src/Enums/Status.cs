/*
 * Two pairs of one-letter codes: Y/N for confirmation and T/F for active state.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class Status
    {
        public const string Confirmed = "Y";
        public const string NotConfirmed = "N";
        public const string Active = "T";
        public const string Inactive = "F";
    }
}
