/*
 * Contact kind codes for email and phone, plus their multi-factor variants.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class SubjectContactType
    {
        public const string Email = "E";
        public const string Phone = "F";
        public const string MfaEmail = "@";
        public const string MfaViberPhone = "V";
    }
}
