namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Document type. Used in J_ORDER - AR_TIP
    /// Sent to web service for getting/updating data in J_ORDER
    /// Used only for Order images logic
    /// Values: 
    /// Wholesale - I
    /// ReceivedBills - P
    /// Transfer - E
    /// POS - M
    /// Inventory - N
    /// PriceChange - C
    /// </summary>
    public static class DtType
    {
        /// <summary>
        /// Wholesale application
        /// </summary>
        public const string Wholesale = "I";
        /// <summary>
        /// ReceivedBills application
        /// </summary>
        public const string ReceivedBills = "P";
        /// <summary>
        /// Transfer application
        /// </summary>
        public const string Transfer = "E";
        /// <summary>
        /// POS application
        /// </summary>
        public const string POS = "M";
        /// <summary>
        /// Inventory application
        /// </summary>
        public const string Inventory = "N";
        /// <summary>
        /// PriceChange application
        /// </summary>
        public const string PriceChange = "C";
    }
}
