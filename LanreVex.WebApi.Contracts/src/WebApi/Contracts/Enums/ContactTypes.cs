/*
 * One-character string codes for contact kinds: phones, faxes, email, web and messaging. Stored
 * codes must match exactly, and a letter such as A is a code, not a number.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class ContactTypes
    {
        public const string PreferenceNumber = "0";
        public const string InternalNumber = "1";
        public const string OfficialFaxNumber = "3";
        public const string HomeNumber = "4";
        public const string HomeFaxNumber = "5";
        public const string GSMNumber = "6";
        public const string PagerNumber = "7";
        public const string VideoPhoneNumber = "8";
        public const string ModemNumber = "9";
        public const string NumberInCar = "A";
        /// <summary>
        /// From here on every code is a letter; E, F and M separate the primary, form-sending and
        /// other email addresses.
        /// </summary>
        public const string PrimaryEmailAddress = "E";
        public const string EmailForSendingForms = "F";
        public const string PrivateWebsite = "H";
        public const string OtherEmailAddress = "M";
        public const string Skype = "S";
        public const string EmergencyNumber = "I";
    }
}
