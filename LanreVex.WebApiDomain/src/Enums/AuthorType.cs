/*
 * Holds fixed string keys for document source kinds: wholesale, POS, received bills, orders,
 * inventory, advance payments, price changes, trade records and transfers. POSAndWholesale names
 * the combined case.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class AuthorType
    {
        public const string
            Wholesale = "PrometIzd",
            POS = "PrometPOS",
            ReceivedBills = "PrometPre",
            SupplierBuyerOrders = "NarocKup",
            Inventory = "PrometInventura",
            ReceivingAdvancePayment = "PrometDaniAvansi",
            IssuingAdvancePayment = "PrometIzdaniAvansi",
            POSAndWholesale = "POSAndWholesale",
            TradeRecords = "TradeRecords",
            OrdersBuyer = "OrdersBuyer",
            OrdersSupplier = "OrdersSupplier",
            PriceChange = "PriceChange",
            Transfer = "PrometPrenos";
    }
}
