/*
 * Maps localization code strings to Localization.Code, accepting several aliases for some codes,
 * and answers which fiscalization mode a code falls under. TryParse wraps Parse and reports any
 * failure as false, and CodeToString produces a string that Parse turns back into the same code.
 */
using System;

namespace SELTATIX.Contracts.Enums
{
    public static class Localization
    {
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
            BG = 10
        }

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
        /// Local fiscal printer, Server single stage
        /// </summary>
        /// <returns>true if RS, MK, BA or BG without server fiscalization, false otherwise</returns>
        public static bool IsInFiscalPrinterLocalization(Localization.Code localization,bool isInServerFiscalization)
        {
            // For example (BA, false) gives true, (BA, true) gives false and (HR, false) gives
            // false.
            if (isInServerFiscalization)
                return false;
            else
            { 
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
        }

        /// <summary>
        /// HR & ME
        /// </summary>
        public static bool IsInSecondaryServerFiscalization(Localization.Code localization)
        {
            // Neither HR nor ME is in the fiscal printer list, so for these
            // IsInFiscalPrinterLocalization returns false whatever the flag.
            return localization == Code.HR ||
                   localization == Code.ME;
        }

        public static Code Parse(string localization)
        {
            // Unlike Lang.Parse, hyphens are kept; only surrounding white space is dropped and
            // letters upper-cased, so " ks " gives Code.XK. A null argument throws on Trim.
            switch (localization.Trim().ToUpper())
            {
                case SI: return Code.SI;
                case HR: return Code.HR;
                case RS: return Code.RS;
                case BA: return Code.BA;
                case MK:
                case MK1: return Code.MK;
                case ME:
                case ME1: return Code.ME;
                case EN: return Code.EN;
                case EU: return Code.EU;
                case XK2:
                case XK:
                case XK1: return Code.XK;

                case BG: return Code.BG;
                case AL:
                case AL2: return Code.AL;

                default: throw new Exception("Invalid localization " + localization + "!");
            }
        }

        public static bool TryParse(string localization, out Code code)
        {
            try
            {
                code = Parse(localization);
                return true;
            }
            catch (Exception) { }

            // Failure yields Code.SI, value 0, which is also a real result, so check the return
            // value.
            code = Code.SI;
            return false;
        }

        public static string CodeToString(this Code code)
        {
            // Extension method: XK is written as KS, and every other member as its enum name,
            // which Parse also accepts, so Parse(code.CodeToString()) returns code for each named
            // member.
            return code == Code.XK ? XK2 : code.ToString();
        }
    }
}
