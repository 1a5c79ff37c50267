namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Employee codelist type
    /// Values:
    /// Jobs - Jobs
    /// DailyAllows - DailyAllows
    /// </summary>
    public static class EmployeeCodelistType
    {
        /// <summary>
        /// Set to jobs
        /// </summary>
        public const string Jobs = "Jobs";
        /// <summary>
        /// Set to daily wages
        /// </summary>
        public const string DailyAllows = "DailyAllows";
    }
}
