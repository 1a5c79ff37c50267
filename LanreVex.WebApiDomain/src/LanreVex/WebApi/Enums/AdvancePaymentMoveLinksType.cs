namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// AcKeyL values of the THeAdvancePaymentMoveLinks
    /// </summary>
    public static class AdvancePaymentMoveLinksType
    {
        /// <summary>
        /// List wholesale invoices
        /// </summary>
        public const string Wholesale = "I";

        /// <summary>
        /// List received bills
        /// </summary>
        public const string ReceivedBills = "P";
    }
}
