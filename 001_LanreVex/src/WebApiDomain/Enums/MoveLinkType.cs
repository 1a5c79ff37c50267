/*
 * Link kind codes between moves: two-letter MS and CI, and one-letter A and B for an advance
 * payment and its cancellation.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public class MoveLinkType
    {
        public const string MoveStorno = "MS";
        public const string PriceChange = "CI";
        public const string AdvancePayment = "A";
        public const string AdvancePaymentCancel = "B";
    }
}
