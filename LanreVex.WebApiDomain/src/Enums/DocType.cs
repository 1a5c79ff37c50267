/*
 * Holds document type codes for wholesale, issued bills and TM01.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public static class DocType
    {
        public const string DocTypeWholesale = "3000";
        public const string DocTypeIssuedBills = "3200";
        public const string Themis = "TM01";
    }
}
