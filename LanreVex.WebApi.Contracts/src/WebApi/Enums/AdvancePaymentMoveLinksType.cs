namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// Link codes by direction, with "I" for wholesale and "P" for received bills.
    /// </summary>
    public static class AdvancePaymentMoveLinksType
    {
        public const string Wholesale = "I";
        public const string ReceivedBills = "P";
    }
}
