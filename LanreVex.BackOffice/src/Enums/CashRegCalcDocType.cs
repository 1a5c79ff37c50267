namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Cash reg. doc. type given by subject and tariff
    /// Values:
    /// Wholesale - PP,
    /// ReceivedBills - II,
    /// </summary>
    public static class CashRegCalcDocType
    {
        /// <summary>
        /// For cases 1, 2 and 3
        /// </summary>
        public const string Wholesale = "PP";
        /// <summary>
        /// For case 4
        /// </summary>
        public const string ReceivedBills = "II";
    }
}
