/*
 * Converts language codes between text, the Code enum and short code strings. Parse trims and
 * upper-cases the text and matches it against the private constants, TryParse wraps Parse without
 * throwing, and ToPantheonLang maps a Code back to its constant. Both directions use the constant
 * values, not the enum names, so Code.SQ reads and writes "AL" and Code.SR_ME reads and writes
 * "CG".
 */
using System;

namespace SELTATIX.Contracts.Enums
{
    public static class Lang
    {
        // Language Code
        private const string SL = "SI";
        private const string HR = "HR";
        private const string RS = "RS";
        private const string BA = "BA";
        private const string MK = "MK";
        /// <summary>
        /// A second spelling of the MK code in Cyrillic letters; Parse maps both spellings to
        /// Code.MK, while ToPantheonLang writes only the Latin one.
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

        /// <summary>
        /// Member values are implicit and follow declaration order, so inserting or reordering
        /// members changes the numbers of the members after them. EU has no constant, so Parse
        /// never returns it and ToPantheonLang throws for it.
        /// </summary>
        public enum Code
        {
            /// <summary>
            /// SLOVENSKI
            /// </summary>
            SL,

            /// <summary>
            /// HRVASTKI
            /// </summary>
            HR,

            /// <summary>
            /// SRPSKI - SREDNJA SRBIJA - VOJVODINA
            /// </summary>
            RS,

            /// <summary>
            /// BOSNIJSKI - REPUBLIKA SRPSKA
            /// </summary>
            BA,

            /// <summary>
            /// MAKEDONSKI
            /// </summary>
            MK,

            /// <summary>
            /// SRPSKI - CRNO GORA
            /// </summary>
            SR_ME,

            /// <summary>
            /// ENGLISH
            /// </summary>
            EN,

            /// <summary>
            /// EURO MULTILANGUAGE
            /// </summary>
            EU,

            /// <summary>
            /// KOSOVO
            /// </summary>
            KO,

            /// <summary>
            /// БЪЛГАРСКИ
            /// </summary>
            BG,

            UA,

            /// <summary>
            /// SHQIPTARE
            /// </summary>
            SQ,

            RU,

            // Romanian
            RO,

            IT,

            DE,

            AT
        }

        public static Code Parse(string language)
        {
            // Hyphens become underscores and the text is trimmed and upper-cased before matching,
            // so " al " gives Code.SQ. A null language throws before any matching.
            switch (language.Replace('-', '_').Trim().ToUpper())
            {
                case SL:
                    return Code.SL;

                case HR:
                    return Code.HR;

                case RS:
                    return Code.RS;

                case BA:
                    return Code.BA;

                case MK:
                case MK1:
                    return Code.MK;

                case SR_ME:
                    return Code.SR_ME;

                case EN:
                    return Code.EN;

                case KO:
                    return Code.KO;

                case BG:
                    return Code.BG;

                case SQ:
                    return Code.SQ;

                case RO:
                    return Code.RO;

                case UA:
                    return Code.UA;

                case DE:
                    return Code.DE;

                case AT:
                    return Code.AT;

                case RU:
                    return Code.RU;

                case IT:
                    return Code.IT;

                // Any text outside the constants, including an empty string, ends up here.
                default:
                    throw new Exception("Invalid language " + language + "!");
            }
        }

        /// <summary>
        /// Tries to parse the language string.
        /// </summary>
        /// <param name="language"></param>
        /// <param name="code"></param>
        /// <returns>Returns True if language can be parsed</returns>
        public static bool TryParse(string language, out Code code)
        {
            // Every exception from Parse is caught, including the one a null language causes, so
            // this method never throws.
            try
            {
                code = Parse(language);
                return true;
            }
            catch (Exception)
            {
            }
            // On failure code is set to Code.SL, so callers must check the return value rather
            // than the code.
            code = Code.SL;
            return false;
        }

        /// <summary>
        /// Reverses Parse for every member except EU; a Code maps back to its first constant, so
        /// the Cyrillic MK spelling comes back in Latin letters.
        /// </summary>
        public static string ToPantheonLang(Code lang)
        {
            switch (lang)
            {
                case Code.SL:
                    return SL;

                case Code.HR:
                    return HR;

                case Code.RS:
                    return RS;

                case Code.BA:
                    return BA;

                case Code.MK:
                    return MK;

                case Code.SR_ME:
                    return SR_ME;

                case Code.EN:
                    return EN;

                case Code.KO:
                    return KO;

                case Code.BG:
                    return BG;

                case Code.SQ:
                    return SQ;

                case Code.RO:
                    return RO;

                case Code.UA:
                    return UA;

                case Code.DE:
                    return DE;

                case Code.AT:
                    return AT;

                case Code.RU:
                    return RU;

                case Code.IT:
                    return IT;

                // Reached by Code.EU and by any value cast to Code that lies outside the declared
                // members.
                default:
                    throw new Exception("Invalid code " + lang.ToString() + "!");
            }
        }
    }
}
