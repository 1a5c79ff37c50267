using System;

namespace SELTATIX.Contracts.Enums
{
    /// <summary>
    /// Localization setting of the program
    /// </summary>
    public static class Localization
    {
        // Polj. AcLocalization
        private const string SI = "SI";
        private const string HR = "HR";
        private const string RS = "RS";
        private const string BA = "BA";
        private const string MK = "МК";
        private const string MK1 = "MK";
        private const string ME = "ME";
        private const string ME1 = "CG";
        private const string EU = "EU";
        private const string EN = "EN";
        private const string XK = "XK";
        private const string XK1 = "KO";
        private const string XK2 = "KS";
        private const string BG = "BG";
        private const string AL = "AL";
        private const string AL2 = "SQ";

        /// <summary>
        /// Which localizations uses fiscal printers
        /// </summary>
        /// <param name="localization"></param>
        /// <returns></returns>
        public static bool IsInFiscalPrinterLocalization(Code localization, bool isInServerFiscalization)
        {
            // Server fiscalization takes priority, so when it is on this returns false for every
            // localization.
            if (isInServerFiscalization) return false;

            switch (localization)
            {
                case Code.RS:
                case Code.MK:
                case Code.BA:
                case Code.BG:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Which localizations are in secondary server fiscalization
        /// </summary>
        /// <param name="localization"></param>
        /// <returns></returns>
        public static bool IsInSecondaryServerFiscalization(Code localization)
        {
            switch (localization)
            {
                case Code.HR:
                case Code.ME:
                    return true;
                default:
                    return false;
            }
        }

        public static Code Parse(string localization)
        {
            // No hyphen replacement here, unlike Lang.Parse; only trimming and upper-casing are
            // done. Null input throws.
            switch (localization.Trim().ToUpper())
            {
                case SI:
                    return Code.SI;

                case HR:
                    return Code.HR;

                case RS:
                    return Code.RS;

                case BA:
                    return Code.BA;

                // MK is the Cyrillic spelling and MK1 the Latin one, so both map to Code.MK.
                case MK:
                case MK1:
                    return Code.MK;

                case ME:
                case ME1:
                    return Code.ME;

                case EN:
                    return Code.EN;

                case EU:
                    return Code.EU;

                // "KS", "XK" and "KO" all map to XK; CodeToString writes XK back as "KS".
                case XK2:
                case XK:
                case XK1:
                    return Code.XK;

                case BG:
                    return Code.BG;

                case AL:
                case AL2:
                    return Code.AL;

                default:
                    throw new Exception("Invalid localization " + localization + "!");
            }
        }

        /// <summary>
        /// Tries to parse the localization from, no exceptions are thrown
        /// </summary>
        /// <param name="localization"></param>
        /// <param name="code"></param>
        /// <returns>Returns True if Localization can be parsed</returns>
        public static bool TryParse(string localization, out Code code)
        {
            try
            {
                code = Parse(localization);
                return true;
            }
            catch (Exception)
            {
            }
            // When parsing fails the out value defaults to SI, so the bool must be checked.
            code = Code.SI;
            return false;
        }

        /// <summary>
        /// Generates a Pantheon specific string
        /// </summary>
        /// <returns></returns>
        public static string CodeToString(this Code code)
        {
            // Every other member's enum name is also a string Parse accepts, so output from this
            // method parses back to the same code.
            switch (code)
            {
                case Code.XK:
                    return XK2;

                default:
                    return code.ToString();
            }
        }

        /// <summary>
        /// Localization Code
        /// </summary>
        public enum Code
        {
            /// <summary>
            /// SLOVENSKI
            /// </summary>
            SI,

            /// <summary>
            /// HRVASTKI
            /// </summary>
            HR,

            /// <summary>
            /// SRPSKI
            /// </summary>
            RS,

            BA,

            /// <summary>
            /// MAKEDONSKI
            /// </summary>
            MK,

            /// <summary>
            /// CRNO GORA
            /// </summary>
            ME,

            /// <summary>
            /// ENGLISH
            /// </summary>
            EN,

            /// <summary>
            /// EURO
            /// </summary>
            EU,

            /// <summary>
            /// XK
            /// </summary>
            XK,

            /// <summary>
            /// SHQIPTARE
            /// </summary>
            AL,

            /// <summary>
            /// БЪЛГАРСКИ
            /// </summary>
            BG
        }
    }
}
