/*
 * Single-letter string codes for document kinds, compared as plain strings; a letter need not
 * match its English name, e.g. Wholesale is I.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class TypeOfDoc
    {
        public const string Material = "M";
        public const string Summary = "Z";
        public const string AdvancePayment = "A";
        public const string OwnConsumption = "L";
        public const string Wholesale = "I";
        public const string ReceivedBill = "P";
    }
}
