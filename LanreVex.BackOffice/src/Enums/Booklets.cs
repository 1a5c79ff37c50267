namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Type of the booklet
    /// Values:
    /// PersonalIdentityCard = 1,
    /// EmploymentWorkBook = 2,
    /// TravelDocument = 3,
    /// HealthInsuranceCard = 4,
    /// DrivingLicense = 5,
    /// Other = 6
    /// EuropeanHealthInsuranceCard = 7
    /// </summary>
    public static class Booklets
    {
        /// <summary>
        /// Personal identity card
        /// </summary>
        public const string PersonalIdentityCard = "1";
        /// <summary>
        /// Employment work book
        /// </summary>
        public const string EmploymentWorkBook = "2";
        /// <summary>
        /// Travel document
        /// </summary>
        public const string TravelDocument = "3";
        /// <summary>
        /// Health insurance card
        /// </summary>
        public const string HealthInsuranceCard = "4";
        /// <summary>
        /// Driving license
        /// </summary>
        public const string DrivingLicense = "5";
        /// <summary>
        /// Other
        /// </summary>
        public const string Other = "6";
        /// <summary>
        /// European health insurance card
        /// </summary>
        public const string EuropeanHealthInsuranceCard = "7";
    }
}
