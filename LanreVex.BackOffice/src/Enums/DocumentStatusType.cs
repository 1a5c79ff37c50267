namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Document status
    /// Values:
    /// Opened - O
    /// Send - S
    /// Finished - F
    /// Exchanged - E
    /// Declined - D
    /// Rejected - R
    /// Error - X
    /// </summary>
    public static class DocumentStatusType
    {
        /// <summary>
        /// Opened
        /// </summary>
        public const string Opened = "O";
        /// <summary>
        /// Send
        /// </summary>
        public const string Send = "S";
        /// <summary>
        /// Finished
        /// </summary>
        public const string Finished = "F";
        /// <summary>
        /// Exchanged
        /// </summary>
        public const string Exchanged = "E";
        /// <summary>
        /// Declined
        /// </summary>
        public const string Declined = "D";
        /// <summary>
        /// Rejected
        /// </summary>
        public const string Rejected = "R";
        /// <summary>
        /// Eror
        /// </summary>
        public const string Error = "X";
    }
}
