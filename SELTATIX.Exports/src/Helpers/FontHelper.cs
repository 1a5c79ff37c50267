/*
 * Builds iTextSharp fonts for the PDF exports from TrueType files under a base directory passed in
 * by the caller. GetUnicodeFont picks the font family and encoding from the current localization
 * and the isCyrillic flag, while GetTimesNewRomanFont uses one fixed family. Both hand off to
 * GetEmbeddedBaseFont, which finds a file for the requested style, falling back to other files,
 * and embeds it. GetTahomaUnicodeFont instead goes through the FontFactory registry and registers
 * the Tahoma file on first use. The colour is black unless isWhiteColor is set.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using static LanreVex_Data.Localizations.Localizer;
using System.IO;
using SELTATIX.Contracts.Enums;

namespace SELTATIX.Exports.Helpers
{
    public static class FontHelper
    {
        private const string ARIALUNI_URL = "fonts";

        private const string ARIALUNI_NAME = "ARIALUNI";

        private const string CourierNew_URL = "fonts";

        private const string CourierNew_NAME = "CourierNew";

        private const string TimesNewRoman_URL = "fonts";

        private const string TimesNewRoman_NAME = "times";

        private const string ARIAL_URL = "fonts/arial";

        private const string ARIAL_NAME = "arial";

        public const string TAHOMA_URL = "fonts/tahoma.ttf";

        /// <summary>
        /// Получить юникодовый (кирилический) шрифт
        /// </summary>
        public static Font GetUnicodeFont(string basePath, float size = 9, int style = 0, bool isWhiteColor = false, bool isCyrillic = false)
        {
            var color = isWhiteColor ? BaseColor.White : BaseColor.Black;

            // Because && binds tighter than ||, Russian always takes ARIALUNI, while Czech and
            // Slovak take it only when isCyrillic is false. For example, Czech with isCyrillic
            // true falls through to the next check.
            if (((Localization.Code)Loc.CurrentLocalization == Localization.Code.Russian) ||
                (((Localization.Code)Loc.CurrentLocalization == Localization.Code.Czech) ||
                ((Localization.Code)Loc.CurrentLocalization == Localization.Code.Slovak)) && !isCyrillic)
            {
                return new Font( GetEmbeddedBaseFont( basePath, ARIALUNI_URL, ARIALUNI_NAME, style, "Identity-H"), size, style, color);
            }

            // Only Czech or Slovak with isCyrillic true can reach here, so those cases get Courier
            // New.
            if (((Localization.Code)Loc.CurrentLocalization == Localization.Code.Czech) ||
                ((Localization.Code)Loc.CurrentLocalization == Localization.Code.Slovak))
            {
                if (isCyrillic)
                {
                    return new Font(GetEmbeddedBaseFont(basePath, CourierNew_URL, CourierNew_NAME, style, "Identity-H"), size, style, color);
                }
            }

            // Every other localization gets arial in Cp1250. The style still selects the file, but
            // the Font itself is given style 0.
            return new Font(GetEmbeddedBaseFont(basePath, ARIAL_URL, ARIAL_NAME, style, "Cp1250"), size, 0, color);
        }


        public static BaseFont GetEmbeddedBaseFont(string appUrl, string fontUrl, string fontName, int style, string baseFont)
        {
            string doubleStyleFontName = fontName;
            // Maps the style to a file suffix. Any other value, including the listed styles
            // combined with underline, takes -Regular.ttf.
            switch (style)
            {
                case Font.BOLD:
                    doubleStyleFontName += "-Bold.ttf";
                    break;
                case Font.BOLDITALIC:
                    doubleStyleFontName += "-BoldItalic.ttf";
                    break;
                case Font.ITALIC:
                    doubleStyleFontName += "-Italic.ttf";
                    break;
                default:
                    doubleStyleFontName += "-Regular.ttf";
                    break;
            }

            // For arial bold the lookup order is base/fonts/arial/arial-Bold.ttf, then
            // arial-Regular.ttf, then arial.ttf in the same folder.
            string filename = Path.Combine(appUrl, fontUrl, doubleStyleFontName);
            if (File.Exists(filename))
            {
                return BaseFont.CreateFont(filename, baseFont, BaseFont.EMBEDDED);
            }

            filename = Path.Combine(appUrl, fontUrl, fontName + "-Regular.ttf");
            if (File.Exists(filename))
            {
                return BaseFont.CreateFont(filename, baseFont, BaseFont.EMBEDDED);
            }

            filename = Path.Combine(appUrl, fontUrl, fontName + ".ttf");
            if (File.Exists(filename))
            {
                return BaseFont.CreateFont(filename, baseFont, BaseFont.EMBEDDED);
            }

            // When none of the files exist, this falls back to built-in Helvetica with Cp1252, not
            // embedded, so characters outside that code page are not covered.
            return BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
        }

        /// <summary>
        /// Получть юникодовый шрифт Tahoma
        /// </summary>
        public static Font GetTahomaUnicodeFont(string basePath, float size = 9, int style = 0, bool isWhiteColor = false)
        {
            var color = isWhiteColor ? BaseColor.White : BaseColor.Black;

            var filename = Path.Combine(basePath, TAHOMA_URL);
            var fontName = "Tahoma";

            // The FontFactory registry is shared, so the file is registered once and later calls
            // reuse it whatever basePath they pass.
            if (!FontFactory.IsRegistered("Tahoma"))
            {
                FontFactory.Register(filename);
            }

            return FontFactory.GetFont(fontName, BaseFont.IDENTITY_H, true, size, style, color);
        }

        public static Font GetTimesNewRomanFont(string basePath, float size = 9, int style = 0, bool isWhiteColor = false)
        {
            var color = isWhiteColor ? BaseColor.White : BaseColor.Black;

            return new Font(GetEmbeddedBaseFont(basePath, TimesNewRoman_URL, TimesNewRoman_NAME, style, "Identity-H"), size, style, color);
        }
    }
}
