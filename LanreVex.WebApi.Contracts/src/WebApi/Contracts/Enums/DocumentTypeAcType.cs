/*
 * Maps document kinds to one-letter type codes. Each constant is a distinct single character, so a
 * value must be compared by exact string match.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class DocumentTypeAcType
    {
        public const string Retail = "M";
        public const string Wholesale = "I";
        public const string Supply = "P";
        public const string AdvancePayment = "A";
        public const string ReceivedPrepayment = "G";
        public const string Transfer = "E";
        public const string PriceChange = "C";
        public const string Inventory = "N";
    }
}
