namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Used in database for boolean value
    /// Values:
    /// True - T
    /// False - F
    /// Yes - Y
    /// No - N
    /// Da - D
    /// Default - D
    /// ActiveTxt - Aktivna
    /// </summary>
    public static class CharFlag
    {
        /// <summary>
        /// True
        /// </summary>
        public const string True = "T";
        /// <summary>
        /// False
        /// </summary>
        public const string False = "F";
        /// <summary>
        /// Yes
        /// </summary>
        public const string Yes = "Y";
        /// <summary>
        /// No
        /// </summary>
        public const string No = "N";
        /// <summary>
        /// Da
        /// </summary>
        public const string Da = "D";
        /// <summary>
        /// Default which is D
        /// </summary>
        public const string Default = Da;
        /// <summary>
        /// Active active in shop display
        /// </summary>
        public const string ActiveTxt = "Aktivna";
    }
}
