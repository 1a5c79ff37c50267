/*
 * Letter codes for active and inactive flags and for confirmed and unconfirmed states.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class Status
    {
        public const string Active = "T";
        public const string Inactive = "F";
        public const string Confirmed = "P";
        public const string NotConfirmed = "N";
    }
}
