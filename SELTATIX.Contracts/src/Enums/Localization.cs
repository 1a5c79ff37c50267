/*
 * Parses localization strings into Localization.Code, tests codes against two fiscalization
 * groupings and turns codes back into strings. Parse and TryParse follow the pattern used in Lang
 * but accept their own set of spellings, and only some enum members can come out of Parse.
 * CodeToString and GetLangVariants both rely on the private spelling constants: CodeToString
 * produces a string, and GetLangVariants finds the group of equivalent spellings in LangVariants
 * that holds a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELTATIX.Contracts.Enums
{
    public static class Localization
    {
        private const string SI = "SI";
        private const string HR = "HR";
        private const string RS = "RS";
        private const string BA = "BA";
        /// <summary>
        /// Here MK holds the spelling that Lang stores as MK1, and MK1 holds the other, so the same
        /// names stand for different strings in the two classes.
        /// </summary>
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
        public enum Code
        {
            SI = 0,
            HR = 1,
            RS = 2,
            BA = 3,
            MK = 4,
            ME = 5,
            EN = 6,
            EU = 7,
            XK = 8,
            AL = 9,
            BG = 10,
            Russian = 11,
            Czech = 12,
            Slovak = 13,
            Np = 14,
            LV = 15,
            UA = 16,
            Cyrillic = 17,
            Latin = 18,
            Intl = 19,
            RO = 20,
            EE = 21,
            Unknown = 22,
            Any = 23,
        }

        /// <summary>
        /// Each group is keyed by its first spelling and lists every spelling treated as equal;
        /// only the MK, ME, EN, XK and AL families have groups.
        /// </summary>
        private static readonly Dictionary<String, String[]> LangVariants = new Dictionary<string, string[]>
        {
            { MK, new string[]{ MK, MK1} },
            { ME, new string[]{ ME, ME1} },
            { EN, new string[]{ EN, EU} },
            { XK, new string[]{ XK, XK1, XK2 } },
            { AL, new string[]{ AL, AL2 } },
        };


        public static bool IsInFiscalPrinterLocalization(Localization.Code localization, bool isInServerFiscalization)
        {
            // The server flag overrides the localization: when it is set, every code gives false,
            // so RS with true returns false.
            if (isInServerFiscalization)
            {
                return false;
            }
            switch (localization)
            {
                case Localization.Code.RS:
                case Localization.Code.MK:
                case Localization.Code.BA:
                case Localization.Code.BG:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsInSecondaryServerFiscalization(Localization.Code localization)
        {

            return (localization == Localization.Code.HR || localization == Localization.Code.ME);
        }

        public static Code Parse(string localization)
        {
            // Unlike Lang.Parse, hyphens are not replaced and EN and EU stay separate codes; KS,
            // XK and KO all give Code.XK.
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
                case XK2:
                case XK:
                case XK1:
                    return Code.XK;
                case BG:
                    return Code.BG;
                case AL:
                case AL2:
                    return Code.AL;
                // Parse never returns Russian, Czech, Slovak, Np, LV, UA, Cyrillic, Latin, Intl,
                // RO, Unknown or Any.
                case "EE":
                    return Code.EE;
                default:
                    throw new Exception("Invalid localization " + localization + "!");
            }
        }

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
            // SI is also a valid result, so only the return value tells success from failure.
            code = Code.SI;
            return false;
        }

        public static String CodeToString(this Localization.Code code)
        {

            // XK is written as KS, one of its accepted spellings. Every other member uses its enum
            // name, so Code.Russian gives "Russian", which Parse rejects.
            if (code == Localization.Code.XK)
            {
                return XK2;
            }
            else
            {
                return code.ToString();
            }
        }

        public static String[] GetAllIsoCodes()
        {
            // A new array is built on each call, so callers may change it. Of its thirteen
            // strings, AT, DE, MX and IT are not accepted by Parse.
            return new string[] { HR, BA, MK1, EU, "AT", "DE", ME1, XK2, "MX", BG, "IT", SI, RS };
        }

        public static string[] GetLangVariants(string lang)
        {
            string[] variants;
            // Exact lookup with no trimming or case folding; an alternate spelling such as "CG", or
            // the Latin "MK" that CodeToString gives, finds the group that holds it.
            if (LangVariants.TryGetValue(lang, out variants))
            {
                // This is the array stored in the dictionary, not a copy, so changing its elements
                // changes the group for every later caller.
                return variants;
            }
            // Contains compares case-sensitively. Given "KO", which is not a key, this returns the
            // XK group {XK, KO, KS}; a string in no group, such as "HR", yields null.
            return LangVariants.Values.FirstOrDefault(v => v.Contains(lang));
        }


    }
}
