/*
 * Maps document areas to author identifier strings. The first group uses Promet or Naroc prefixes,
 * while the last four values equal their member names.
 */
namespace LanreVex.WebApiDomain.Enums

{
    public static class AuthorType
    {
        public const string Wholesale = "PrometIzd";
        public const string POS = "PrometPOS";
        public const string ReceivedBills = "PrometPre";
        /// <summary>
        /// One value covers both supplier and buyer orders, while OrdersBuyer and OrdersSupplier
        /// below keep them apart.
        /// </summary>
        public const string SupplierBuyerOrders = "NarocKup";
        public const string Inventory = "PrometInventura";
        public const string ReceivingAdvancePayment = "PrometDaniAvansi";
        public const string IssuingAdvancePayment = "PrometIzdaniAvansi";
        public const string POSAndWholesale = "POSAndWholesale";
        public const string TradeRecords = "TradeRecords";
        public const string OrdersBuyer = "OrdersBuyer";
        public const string OrdersSupplier = "OrdersSupplier";
    }
}
