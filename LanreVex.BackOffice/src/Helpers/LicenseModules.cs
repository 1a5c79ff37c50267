/*
 * Short string codes that identify licensed modules, for comparison against license data.
 */
namespace LanreVex.BackOffice.Helpers
{
    public static class LicenseModules
    {
        public const string TABLE_MANAGEMENT = "TM";
        public const string DOCUMENT_MANAGEMENT = "DOC";
        public const string WEB_CASH_REGISTER = "WEB";
    }
}
