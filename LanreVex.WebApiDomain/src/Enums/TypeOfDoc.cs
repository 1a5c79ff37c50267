/*
 * One-letter document type codes for material, summary, advance payment, own consumption,
 * wholesale and received bill documents.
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
