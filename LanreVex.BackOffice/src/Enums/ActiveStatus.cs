namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Used for the active status of various work flows
    /// Values:
    /// Active - T
    /// Inactive - F
    /// Closed - Z
    /// </summary>
    public static class ActiveStatus
    {
        /// <summary>
        /// Set to true (1)
        /// </summary>
        public const string Active = "T";
        /// <summary>
        /// Set to false (0)
        /// </summary>
        public const string Inactive = "F";
        /// <summary>
        /// Closed (Z)
        /// </summary>
        public const string Closed = "Z";
    }
}
