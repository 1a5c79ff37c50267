namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Type of currency rate
    /// </summary>
    public static class CurrencyRateType
    {
        /// <summary>
        /// Rate for doc issue date
        /// </summary>
        public const string IssueDate = "I";
        /// <summary>
        /// Rate for delivery note date. 
        /// Used for received bills with delivery note in EUR
        /// </summary>
        public const string DeliveryNoteDate = "D";
        /// <summary>
        /// Rate for tax date
        /// </summary>
        public const string TaxDate = "R";
        /// <summary>
        /// Rate for doc 1 date. 
        /// </summary>
        public const string Doc1Date = "1";
        /// <summary>
        /// Rate for doc 2 date.
        /// </summary>
        public const string Doc2Date = "2";
    }
}
