/*
 * Link type codes; the values are one or two letters long, so compare whole strings.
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
