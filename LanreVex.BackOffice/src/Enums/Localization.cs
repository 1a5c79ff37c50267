namespace LanreVex.BackOffice.Enums
{
    public static class Localization
    {
        public const string SI = "SI";
        public const string HR = "HR";
        public const string RS = "RS";
        public const string SL = "SL";
        public const string BA = "BA";
        public const string MK = "MK";
        public const string ME = "ME";
        public const string EU = "EU";
        public const string EN = "EN";

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so only exact matches count; "rs" or null
        /// return false. MK is also taken in Cyrillic letters, the spelling that AcLocalization can hold.
        /// </summary>
        public static bool IsInFiscalPrinterLocalization(string localization)
        {
            return localization == RS || localization == MK || localization == "МК" || localization == BA;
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
