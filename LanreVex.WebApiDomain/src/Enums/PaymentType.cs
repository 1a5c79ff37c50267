/*
 * One-letter payment method codes for cash, card, non-cash, collection center and other, plus a
 * display text for cash.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class PaymentType
    {
        public const string Cash = "G";
        public const string CreditCard = "K";
        public const string Other = "O";
        public const string CashText = "Gotovina";
        public const string NonCash = "N";
        public const string CollectionCenter = "Z";
    }
}
