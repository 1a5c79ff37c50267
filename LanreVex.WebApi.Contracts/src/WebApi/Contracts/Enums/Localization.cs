namespace LanreVex.WebApi.Contracts.Enums
{
    public static class Localization
    {
        public const string SI = "SI";
        public const string HR = "HR";
        public const string RS = "RS";
        public const string BA = "BA";
        public const string MK = "MK";
        public const string ME = "ME";
        public const string EU = "EU";
        public const string EN = "EN";

        /// <summary>
        /// Comparison is exact and case-sensitive, so "rs" or null returns false; only RS, MK and
        /// BA count, MK also in Cyrillic letters, the spelling that AcLocalization can hold.
        /// </summary>
        public static bool IsInFiscalPrinterLocalization(string localization) => localization == RS || localization == MK || localization == "МК" || localization == BA;

        /// <summary>
        /// Uses the same exact matching; HR and ME are never fiscal-printer codes.
        /// </summary>
        public static bool IsInSecondaryServerFiscalization(string localization) => localization == HR || localization == ME;
    }
}
