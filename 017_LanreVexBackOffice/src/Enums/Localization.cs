namespace LanreVex.BackOffice.Enums
{
    public static class Localization
    {
        public const string SI = "SI";
        public const string HR = "HR";
        public const string RS = "RS";
        public const string SL = "SL";
        public const string BA = "BA";
        public const string MK = "МК";
        public const string ME = "ME";
        public const string EU = "EU";
        public const string EN = "EN";

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so only exact matches count; "rs" or null
        /// return false.
        /// </summary>
        public static bool IsInFiscalPrinterLocalization(string localization)
        {
            return localization == RS || localization == MK || localization == BA;
        }

        /// <summary>
        /// Exact-match check; any unlisted code, including null or empty, returns false.
        /// </summary>
        public static bool IsInSecondaryServerFiscalization(string localization)
        {
            return localization == HR || localization == ME;
        }
    }
}
