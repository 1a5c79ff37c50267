/*
 * Document type codes kept as four-digit strings, not numbers.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class DocType
    {
        public const string DocTypeWholesale = "3000";
        public const string DocTypeIssuedBills = "3200";
    }
}
