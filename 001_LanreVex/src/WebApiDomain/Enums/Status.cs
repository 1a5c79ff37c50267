/*
 * Status codes: T and F for the active state, P and N for confirmation.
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
