namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Employee working in company or doing some work for company outside organization
    /// Values:
    /// InCompany - T
    /// OutsideCompany - F
    /// Purchased - K
    /// Other - O
    /// Dormant - P
    /// ExtendedMIO - M
    /// </summary>
    public static class EmployeeWorkTypes
    {
        /// <summary>
        /// Set employee to working in company
        /// </summary>
        public const string InCompany = "T";
        /// <summary>
        /// Set employee to working outside company
        /// </summary>
        public const string OutsideCompany = "F";
        /// <summary>
        /// Purchased
        /// </summary>
        public const string Purchased = "K";
        /// <summary>
        /// Other
        /// </summary>
        public const string Other = "O";
        /// <summary>
        /// Dormant
        /// </summary>
        public const string Dormant = "P";
        /// <summary>
        /// Extended MIO (student)
        /// </summary>
        public const string ExtendedMIO = "M";
    }
}
