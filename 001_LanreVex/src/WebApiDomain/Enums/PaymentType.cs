/*
 * Payment method codes as single letters. CashText sits among them but holds a display word rather
 * than a code like its neighbours.
 */
namespace LanreVex.WebApiDomain.Enums
{
    //Type of payment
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
