namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Types of contact numbers
    /// </summary>
    public static class ContactTypes
    {
        /// <summary>
        /// Prednostna stevilka
        /// </summary>
        public const string PreferenceNumber = "0";

        /// <summary>
        /// Interna stevilka (centrala)
        /// </summary>
        public const string InternalNumber = "1";

        /// <summary>
        /// Uradna telefaksna stevilka
        /// </summary>
        public const string OfficialFaxNumber = "3";

        /// <summary>
        /// Domaca telefonska stevilka
        /// </summary>
        public const string HomeNumber = "4";

        /// <summary>
        /// Domaca telefaksna stevilka
        /// </summary>
        public const string HomeFaxNumber = "5";

        /// <summary>
        /// Gsm stevilka
        /// </summary>
        public const string GSMNumber = "6";

        /// <summary>
        /// Stevilka pagerja
        /// </summary>
        public const string PagerNumber = "7";

        /// <summary>
        /// Stevilka Video telefona
        /// </summary>
        public const string VideoPhoneNumber = "8";

        /// <summary>
        /// Stevilka modema
        /// </summary>
        public const string ModemNumber = "9";

        /// <summary>
        /// Stevilka v avtomobilu
        /// </summary>
        public const string NumberInCar = "A";

        /// <summary>
        /// Prvi elektronski posti
        /// </summary>
        public const string PrimaryEmailAddress = "E";

        /// <summary>
        /// Elektronski naslov za posiljanje obrazcev
        /// </summary>
        public const string EmailForSendingForms = "F";

        /// <summary>
        /// Zasebna www stran
        /// </summary>
        public const string PrivateWebsite = "H";

        /// <summary>
        /// Drugi elektronski naslov
        /// </summary>
        public const string OtherEmailAddress = "M";

        /// <summary>
        /// Skype Nickname
        /// </summary>
        public const string Skype = "S";

        /// <summary>
        /// Codes are single characters but not contiguous: "2" is unused and letters follow digits.
        /// </summary>
        public const string EmergencyNumber = "I";
    }
}
