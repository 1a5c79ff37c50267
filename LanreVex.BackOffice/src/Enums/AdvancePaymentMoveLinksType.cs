namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Retrives which link to use based on the logged-in user type
    /// Values:
    /// Wholesale = I,
    /// ReceivedBills = P,
    /// </summary>
    public static class AdvancePaymentMoveLinksType
    {
        /// <summary>
        /// Issuing Advance Payment invoice
        /// </summary>
        public const string Wholesale = "I";
        /// <summary>
        /// Receiving Advance Payment invoice
        /// </summary>
        public const string ReceivedBills = "P";
    }
}
