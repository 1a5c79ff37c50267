/*
 * Codes for how much quantity is carried over: one piece, optimal or entire.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class OrderTransInMF
    {
        public const string OnePiece = "1";
        public const string OptimalQty = "O";
        public const string EntireQty = "K";
    }
}
