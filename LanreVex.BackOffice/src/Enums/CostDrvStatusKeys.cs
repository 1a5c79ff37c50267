namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Cost Driver status
    /// Values:
    /// InProgress - I
    /// Finished - N
    /// </summary>
    public static class CostDrvStatusKeys
    {
        /// <summary>
        /// In progress
        /// </summary>
        public const string InProgress = "I";
        /// <summary>
        /// Finished
        /// </summary>
        public const string Finished = "N";
    }
}
