/*
 * Order status codes mixing digits and letters; Shipped is the letter O, not zero.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class OrderStatusType
    {
        public const string Offer = "1";
        public const string ConfirmedOrder = "2";
        public const string Shipped = "O";
        public const string Finished = "Z";
    }
}
