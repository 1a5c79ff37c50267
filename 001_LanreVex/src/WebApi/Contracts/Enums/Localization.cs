namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Localization enum
    /// </summary>
    /// 
    public static class Localization
    {
        /// <summary>
        /// Slovenia
        /// </summary>
        public const string SI = "SI";
        /// <summary>
        /// Croatia
        /// </summary>
        public const string HR = "HR";
        /// <summary>
        /// Serbia
        /// </summary>
        public const string RS = "RS";
        /// <summary>
        /// Bosnia and Herzegovina
        /// </summary>
        public const string BA = "BA";
        /// <summary>
        /// North Macedonia
        /// </summary>
        public const string MK = "MK";
        /// <summary>
        /// Montenegro
        /// </summary>
        public const string ME = "ME";
        /// <summary>
        /// European Union
        /// </summary>
        public const string EU = "EU";

        /// <summary>
        /// Determines whether localization is in FiscalPrinterLocalization list
        /// </summary>
        /// <param name="localization">Localization</param>
        /// <returns>Boolean value</returns>
        public static bool IsInFiscalPrinterLocalization(string localization)
        {
            // Only RS, MK and BA count as fiscal printer localizations. The comparison is exact
            // and case-sensitive, so any other value, null included, gives false. MK is also
            // taken in Cyrillic letters, the spelling that AcLocalization can hold.
            return localization == RS
                || localization == MK
                || localization == "МК"
                || localization == BA;
        }

        /// <summary>
        /// Determines whether localization is in SecondaryServerFiscalization list
        /// </summary>
        /// <param name="localization">Localization</param>
        /// <returns>Boolean value</returns>
        public static bool IsInSecondaryServerFiscalization(string localization)
        {
            // Only HR and ME count here. This set does not overlap the fiscal printer set.
            return localization == HR
                || localization == ME;
        }
        /// <summary>
        /// English
        /// </summary>
        public const string EN = "EN";
    }
}
