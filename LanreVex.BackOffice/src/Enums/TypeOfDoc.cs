/*
 * One-letter string codes for document types, from material and summary documents through
 * wholesale, bills and cash transactions to travel orders; every letter here is distinct.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class TypeOfDoc
    {
        public const string Material = "M";
        public const string Summary = "Z";
        public const string AdvancePayment = "A";
        public const string OwnConsumption = "L";
        public const string Wholesale = "I";
        public const string ReceivedBill = "P";
        public const string IssuedBill = "B";
        public const string CashTransaction = "C";
        public const string TravelOrder = "T";
    }
}
