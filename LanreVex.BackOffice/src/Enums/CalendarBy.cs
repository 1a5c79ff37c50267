namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Type of view in calendar display
    /// Values:
    /// Employees - E
    /// Tools - T
    /// </summary>
    public static class CalendarBy
    {
        /// <summary>
        /// Set calendar to display by employees
        /// </summary>
        public const string Employees = "E";
        /// <summary>
        /// Set calendar to display by tools
        /// </summary>
        public const string Tools = "T";
    }
}
