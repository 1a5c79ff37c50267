namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Used for the type of popup notices of the advance payment right
    /// Values:
    /// OnSubjectChange - 0
    /// WhenPrinting - 1
    /// </summary>
    public static class AdvancePaymentMsgType
    {
        /// <summary>
        /// Used for popup 
        /// </summary>
        public const string OnSubjectChange = "0";
        /// <summary>
        /// Used for popup
        /// </summary>
        public const string WhenPrinting = "1";
    }
}
