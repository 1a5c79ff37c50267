namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// One-letter verification codes. Confirmed is P.
    /// </summary>
    public class VerifyStatus
    {
        /// <summary>
        /// Confirmed
        /// </summary>
        public const string Confirmed = "P";

        /// <summary>
        /// Not Confirmed
        /// </summary>
        public const string NotConfirmed = "N";

        /// <summary>
        /// Open
        /// </summary>
        public const string Open = "O";

    }
}
