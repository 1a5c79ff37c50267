/*
 * Converts between language code strings and Lang.Code. Parse normalises the text and matches it
 * to private constants, TryParse turns any exception from Parse into a false result, and
 * ToPantheonLang maps an enum value back to a constant. Both directions share the constants, so
 * editing one changes what Parse accepts and what ToPantheonLang returns. Several constants differ
 * from their enum names, such as "SI" for Code.SL and "AL" for Code.SQ.
 */
using System;

namespace SELTATIX.Contracts.Enums
{
    public static class Lang
    {
        //https://support.microsoft.com/en-us/kb/121675

        public enum Code
        {
            /// <summary>
            /// These values do not line up with Localization.Code, where 9 is AL and BG is 10, so a
            /// cast between the two enums changes the meaning.
            /// </summary>
            SL = 0,
            HR = 1,
            RS = 2,
            BA = 3,
            MK = 4,
            SR_ME = 5,
            EN = 6,
            EU = 7,
            KO = 8,
            BG = 9,
            UA = 10,
            SQ = 11,
            RU = 12,
            RO = 13,
            IT = 14,
            DE = 15,
            AT = 16
        }

        private const string SL = "SI";
        private const string HR = "HR";
        private const string RS = "RS";
        private const string BA = "BA";
        private const string MK = "MK";
        /// <summary>
        /// Extra spelling that Parse accepts for Code.MK; ToPantheonLang returns MK, not this one.
        /// </summary>
        private const string MK1 = "МК";
        private const string SR_ME = "CG";
        private const string EN = "EN";
        private const string KO = "KO";
        private const string BG = "BG";

        private const string SQ = "AL";
        private const string RO = "RO";
        private const string UA = "UA";

        private const string DE = "DE";
        private const string AT = "AT";

        private const string RU = "RU";
        private const string IT = "IT";


        public static Code Parse(string language)
        {
            // Input " hr " becomes "HR" and yields Code.HR; a null argument throws here, before
            // any case is tried.
            switch (language.Replace('-', '_').Trim().ToUpper())
            {
                case SL: return Code.SL;
                case HR: return Code.HR;
                case RS: return Code.RS;
                case BA: return Code.BA;
                case MK: return Code.MK;
                case MK1: return Code.MK;
                case SR_ME: return Code.SR_ME;
                case EN: return Code.EN;
                case KO: return Code.KO;
                case BG: return Code.BG;

                case SQ: return Code.SQ;
                case RO: return Code.RO;
                case UA: return Code.UA;

                case DE: return Code.DE;
                case AT: return Code.AT;

                case RU: return Code.RU;
                case IT: return Code.IT;

                default: throw new Exception("Invalid language " + language + "!");
            }
        }

        public static bool TryParse(string language, out Code code)
        {
            try
            {
                code = Parse(language);
                return true;
            }
            catch (Exception) { }

            // Failure leaves Code.SL, value 0, so only the return value tells failure apart; null
            // input also ends here because the exception from Parse is caught.
            code = Code.SL;
            return false;
        }

        public static string ToPantheonLang(Code lang)
        {
            switch (lang)
            {
                case Code.SL: return SL;
                case Code.HR: return HR;
                case Code.RS: return RS;
                case Code.BA: return BA;
                case Code.MK: return MK;
                case Code.SR_ME: return SR_ME;

                case Code.EN: return EN;
                case Code.KO: return KO;
                case Code.BG: return BG;

                case Code.SQ: return SQ;
                case Code.RO: return RO;
                case Code.UA: return UA;

                case Code.DE: return DE;
                case Code.AT: return AT;

                case Code.RU: return RU;
                case Code.IT: return IT;

                default: throw new Exception("Invalid code " + lang.ToString() + "!");
            }
        }

    }
}
