/*
 * Wholesale confirmation codes; confirmed is "P" here, unlike the "Y" that Status.Confirmed uses.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class WholesaleStatus
    {
        public const string Confirmed = "P";
        public const string NotConfirmed = "N";
    }
}
