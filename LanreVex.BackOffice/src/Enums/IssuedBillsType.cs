/*
 * String keys for issued bill report kinds; each value equals its member name, so nameof and the
 * constant give the same text.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class IssuedBillsType
    {
        public const string IssuedInvoicesBilling = "IssuedInvoicesBilling";
        public const string IssuedInvoicesBillingDiffInPrice = "IssuedInvoicesBillingDiffInPrice";
        public const string IssuedInvoicesBillingKEP = "IssuedInvoicesBillingKEP";
        
        public const string TradeRecords = "TradeRecords";
        public const string Balances = "Balances";
    }
}
