namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Gender values
    /// </summary>
    public static class Gender
    {
        /// <summary>
        /// Male gender
        /// </summary>
        public const string Male = "1";
        /// <summary>
        /// Female gender
        /// </summary>
        public const string Female = "2";
    }
}
