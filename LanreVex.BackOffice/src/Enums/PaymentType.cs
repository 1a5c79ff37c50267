/*
 * Payment method codes, mostly single characters; CashText holds a display word rather than a
 * code.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class PaymentType
    {
        public const string Cash = "G";
        public const string CreditCard = "K";
        public const string Other = "O";

        public const string CashText = "Gotovina";
        public const string NonCash = "N";
        public const string CollectionCenter = "Z";
        /// <summary>
        /// BankTransfer uses the digit 2 where the other codes use letters.
        /// </summary>
        public const string BankTransfer = "2";
        public const string Check = "C";
        public const string BankAccount = "T";

	}
}
