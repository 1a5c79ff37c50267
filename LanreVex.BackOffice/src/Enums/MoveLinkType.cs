/*
 * Codes for storno link kinds; OrderStorno is the digit zero, not a letter.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class MoveLinkType
    {
        public const string MoveStorno = "MS";
        public const string OrderStorno = "0";
        public const string AdvancePaymentStorno = "B";
    }
}
