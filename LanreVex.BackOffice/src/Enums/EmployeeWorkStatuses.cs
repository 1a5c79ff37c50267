namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Employee work status values
    /// </summary>
    public static class EmployeeWorkStatuses
    {
        /// <summary>
        /// Employment
        /// </summary>
        public const int Employment = 1;

        /// <summary>
        /// Student
        /// </summary>
        public const int Student = 2;

        /// <summary>
        /// Part-Time
        /// </summary>
        public const int PartTime = 3;

        /// <summary>
        /// Contract
        /// </summary>
        public const int Contract = 4;

        /// <summary>
        /// Other
        /// </summary>
        public const int Other = 5;
    }
}
