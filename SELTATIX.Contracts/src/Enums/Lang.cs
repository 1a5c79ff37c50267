/*
 * Converts free-form language strings to the Lang.Code enum and converts a code back to a
 * two-letter string. Parse normalises the input and matches it against the private constants.
 * TryParse wraps Parse by catching its exception. ToPantheonLang maps a code back to one of the
 * same constants, so both directions depend on that one table.
 */
using System;

namespace SELTATIX.Contracts.Enums
{
    public static class Lang
    {
        private const string SL = "SI";
        private const string HR = "HR";
        private const string RS = "RS";
        private const string BA = "BA";
        private const string MK = "MK";
        /// <summary>
        /// Case labels in one switch must be distinct, so this second spelling differs in its
        /// characters from MK even though it looks the same; Parse accepts both.
        /// </summary>
        private const string MK1 = "МК";
        private const string SR_ME = "CG";
        private const string EN = "EN";
        private const string EU = "EU";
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
        /// Members have no explicit values, so they number from 0 in this order (SL is 0, IT is
        /// 14); reordering them changes those numbers.
        /// </summary>
        public enum Code { SL, HR, RS, BA, MK, SR_ME, EN, EU, KO, BG, UA, SQ, RU, RO, IT, DE, AT }

        public static Code Parse(string language)
        {
            // Hyphens become underscores before the input is trimmed and upper-cased, so " hr "
            // matches HR and gives Code.HR. A null argument throws at Replace before the switch is
            // reached.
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
                case EU:
                    // EU folds into Code.EN here, so Parse never returns Code.EU.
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
                default:
                    throw new Exception("Invalid language " + language + "!");
            }
        }

        public static bool TryParse(string language, out Code code)
        {
            try
            {
                code = Parse(language);
                return true;
            }
            catch (Exception)
            {
            }

            // SL is also a real parse result, so callers must check the return value rather than
            // the out code.
            code = Code.SL;
            return false;
        }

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
                case Code.EU:
                    // Code.EU shares the EN string, so Parse(ToPantheonLang(c)) gives back c for
                    // every code except EU, which comes back as EN; MK always yields the first
                    // spelling, never MK1.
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
                default:
                    // Reached only for values outside the declared members, such as an integer
                    // cast to Code.
                    throw new Exception("Invalid code " + lang + "!");
            }
        }
    }
}
