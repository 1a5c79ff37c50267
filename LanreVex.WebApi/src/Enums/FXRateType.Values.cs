namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// One-letter codes that choose which exchange rate is fetched: buying, selling or middle.
    /// </summary>
    public class FXRateType
    {
        /// <summary>
        /// Attribute for fetching buy FXRate
        /// </summary>
        public const string Buying = "B";

        /// <summary>
        /// Attribute for fetching sale FXRate
        /// </summary>
        public const string Selling = "S";

        /// <summary>
        /// Attribute for fetching middle FXRate
        /// </summary>
        public const string Middle = "M";
    }
}
