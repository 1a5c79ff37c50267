namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Document type codes
    /// </summary>
    public static class DocType
    {
        /// <summary>
        /// Wholesale
        /// </summary>
        public const string DocTypeWholesale = "3000";

        /// <summary>
        /// IssuedBills
        /// </summary>
        public const string DocTypeIssuedBills = "3200";

        /// <summary>
        /// ReceivedBills
        /// </summary>
        public const string DocTypeReceivedBills = "1000";

        /// <summary>
        /// Transfer
        /// </summary>
        public const string DocTypeTransfer = "2000";
        /// <summary>
        /// Documents
        /// </summary>
        public const string DocTypeDocuments = "DIZ0";

        /// <summary>
        /// AdvPayReceived
        /// </summary>
        public const string DocTypeAdvPayReceived = "3700";

        /// <summary>
        /// AdvPayIssued
        /// </summary>
        public const string DocTypeAdvPayIssued = "1600";
    }
}
