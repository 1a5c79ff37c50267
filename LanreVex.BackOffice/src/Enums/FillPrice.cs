namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// How to fill in price
    /// Values:
    /// EnterPrice = 1,
    /// FromWarehouse = 2,
    /// Automatic = A,
    /// PriceOnIdent = P,
    /// CalcOnIdent= T,
    /// None = F
    /// </summary>
    public static class FillPrice
    {
        /// <summary>
        /// Manually
        /// </summary>
        public const string EnterPrice = "1";
        /// <summary>
        /// Get from warehouse
        /// </summary>
        public const string FromWarehouse = "2";
        /// <summary>
        /// Automatic
        /// </summary>
        public const string Automatic = "A";
        /// <summary>
        /// Calculated based on selected identifier
        /// </summary>
        public const string PriceOnIdent = "P";
        /// <summary>
        /// Calculated based on selected identifier
        /// </summary>
        public const string CalcOnIdent = "T";
        /// <summary>
        /// Don't fill
        /// </summary>
        public const string None = "F";
    }
}
