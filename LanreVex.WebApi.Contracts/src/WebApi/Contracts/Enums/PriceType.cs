/*
 * Price type codes that mix single letters, two-letter codes and digit strings. The advance
 * payment codes form a separate payments group.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class PriceType
    {
        public const string Pos = "M";
        public const string Wholesale = "P";
        public const string ReceivedBills = "D";
        public const string OrderSuppliers = "OS";
        public const string OrderBuyer = "OB";
        /// <summary>
        /// SalePrice and the two wholesale price levels use the digits 1 to 3, held as strings.
        /// </summary>
        public const string SalePrice = "1";
        public const string WSPrice1 = "2";
        public const string WSPrice2 = "3";

        // Payments
        public const string AdvancePaymentReceived = "AR";
        public const string AdvancePaymentIssued = "AI";
    }
}
