namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// AuthorType - Type of Module
    /// </summary>
    public static class AuthorType
    {
        /// <summary>
        /// Wholesale application
        /// </summary>
        public const string Wholesale = "PrometIzd";
        /// <summary>
        /// POS application
        /// </summary>
        public const string POS = "PrometPOS";
        /// <summary>
        /// ReceivedBills application
        /// </summary>
        public const string ReceivedBills = "PrometPre";
        /// <summary>
        /// Inventory application
        /// </summary>
        public const string Inventory = "PrometInventura";
        /// <summary>
        /// PriceChange application
        /// </summary>
        public const string PriceChange = "PriceChange";
        /// <summary>
        /// ExcessOrMissing application
        /// </summary>
        public const string ExcessOrMissing = "ExcessOrMissing";
        /// <summary>
        /// Transfer application
        /// </summary>
        public const string Transfer = "PrometPrenos";
        /// <summary>
        /// case 25: // Receiving Advance Payments (insert/update) (Daniank)
        /// </summary>
        public const string ReceivingAdvancePayment = "PrometDaniAvansi";
        /// <summary>
        /// Case 23: // Issuing Advance Payments (insert/update) (VozlisIzdan)
        /// </summary>
        public const string IssuingAdvancePayment = "PrometIzdaniAvansi";
        /// <summary>
        /// Orders buyer
        /// </summary>
        public const string OrdersBuyer = "OrdersBuyer";
        /// <summary>
        /// Orders supplier
        /// </summary>
        public const string OrdersSupplier = "OrdersSupplier";
        /// <summary>
        /// Wholesale and POS application
        /// </summary>
        public const string POSAndWholesale = "POSAndWholesale";
        /// <summary>
        /// PAS application
        /// </summary>
        public const string TradeRecords = "TradeRecords";
        /// <summary>
        /// SetItemPartList application
        /// </summary>
        public const string SetItemPartList = "SetItemPartList";
    }
}
