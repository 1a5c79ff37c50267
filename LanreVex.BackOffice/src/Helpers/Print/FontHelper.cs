/*
 * Builds iTextSharp fonts from TrueType files under the web application's root folder.
 * GetUnicodeFont picks a font file and encoding from the current localization. It and
 * GetTimesNewRomanFont both go through GetEmbeddedBaseFont, which resolves the styled file name
 * and falls back step by step to a built-in font. GetTahomaUnicodeFont instead registers the
 * Tahoma file once with the process-wide FontFactory and looks it up by family name.
 */
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;
using System.IO;
using System.Web;

namespace LanreVex.BackOffice.Helpers.Print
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

        public static iTextSharp.text.Font GetUnicodeFont(float size = 9, int style = 0, bool isWhiteColor = false, bool isCyrillic = false)
        {
            var color = isWhiteColor ? iTextSharp.text.BaseColor.White : iTextSharp.text.BaseColor.Black;

            // && binds tighter than ||, so this matches MK, or RS/HR when the text is not
            // Cyrillic. Those cases get ARIALUNI with Identity-H encoding.
            if ((Localizer.Loc.CurrentLocalization == Localization.Code.MK || 
                    ((Localizer.Loc.CurrentLocalization == Localization.Code.RS || 
                     Localizer.Loc.CurrentLocalization == Localization.Code.HR)) && !isCyrillic))
            {
                return new iTextSharp.text.Font(GetEmbeddedBaseFont(HttpRuntime.AppDomainAppPath, ARIALUNI_URL, ARIALUNI_NAME, style, iTextSharp.text.pdf.BaseFont.IDENTITY_H), size, style, color);
            }
            else if (Localizer.Loc.CurrentLocalization == Localization.Code.RS || 
                     Localizer.Loc.CurrentLocalization == Localization.Code.HR)
            {
                // RS or HR with Cyrillic text uses CourierNew with Identity-H.
                if (isCyrillic)
                {
                    return new iTextSharp.text.Font(GetEmbeddedBaseFont(HttpRuntime.AppDomainAppPath, CourierNew_URL, CourierNew_NAME, style, iTextSharp.text.pdf.BaseFont.IDENTITY_H), size, style, color);
                }
            }

            // Every other case uses arial in CP1250. The style chooses the bold or italic file,
            // but the Font itself gets style 0, so the emphasis comes only from that file.
            return new iTextSharp.text.Font(GetEmbeddedBaseFont(HttpRuntime.AppDomainAppPath, ARIAL_URL, ARIAL_NAME, style, iTextSharp.text.pdf.BaseFont.CP1250), size, 0, color);
        }

        public static iTextSharp.text.pdf.BaseFont GetEmbeddedBaseFont(string appUrl, string fontUrl, string fontName, int style, string baseFont)
        {
            // Any other style value, such as a combination that includes underline, loads the
            // Regular file.
            string url = fontName;

            switch (style)
            {
                case iTextSharp.text.Font.BOLD:
                    url += "-Bold.ttf";
                    break;
                case iTextSharp.text.Font.BOLDITALIC:
                    url += "-BoldItalic.ttf";
                    break;
                case iTextSharp.text.Font.ITALIC:
                    url += "-Italic.ttf";
                    break;
                default:
                    url += "-Regular.ttf";
                    break;
            }

            string path = Path.Combine(appUrl, fontUrl, url);

            // For fontName "times" with BOLD, the fallback order is fonts/times-Bold.ttf, then
            // fonts/times-Regular.ttf, then fonts/times.ttf. The last step is built-in Helvetica
            // in Cp1252, which is not embedded and ignores the requested encoding.
            if (File.Exists(path))
            {
                return iTextSharp.text.pdf.BaseFont.CreateFont(path, baseFont, iTextSharp.text.pdf.BaseFont.EMBEDDED);
            }
            else
            {
                path = Path.Combine(appUrl, fontUrl, fontName + "-Regular.ttf");
                if (File.Exists(path))
                {
                    return iTextSharp.text.pdf.BaseFont.CreateFont(path, baseFont, true);
                }

                path = Path.Combine(appUrl, fontUrl, fontName + ".ttf");
                if (File.Exists(path))
                {
                    return iTextSharp.text.pdf.BaseFont.CreateFont(path, baseFont, true);
                }

                return iTextSharp.text.pdf.BaseFont.CreateFont("Helvetica", "Cp1252", false);
            }

        }

        public static iTextSharp.text.Font GetTahomaUnicodeFont(float size = 9, int style = 0, bool isWhiteColor = false)
        {
            var color = isWhiteColor ? iTextSharp.text.BaseColor.White : iTextSharp.text.BaseColor.Black;
            var fontPath = Path.Combine(HttpRuntime.AppDomainAppPath, TAHOMA_URL);
            string fontName = "Tahoma";
            // Registration is process-wide, so only the first call reads the file. The lookup
            // below works only if the font registered from that file is known as "Tahoma".
            if (!iTextSharp.text.FontFactory.IsRegistered(fontName))
            {
                iTextSharp.text.FontFactory.Register(fontPath);
            }
            // Uses Identity-H encoding and embeds the font in the PDF.
            return iTextSharp.text.FontFactory.GetFont(fontName, iTextSharp.text.pdf.BaseFont.IDENTITY_H, true, size, style, color);
        }

        public static iTextSharp.text.Font GetTimesNewRomanFont(float size = 9, int style = 0, bool isWhiteColor = false)
        {
            var color = isWhiteColor ? iTextSharp.text.BaseColor.White : iTextSharp.text.BaseColor.Black;
            return new iTextSharp.text.Font(GetEmbeddedBaseFont(HttpRuntime.AppDomainAppPath, TimesNewRoman_URL, TimesNewRoman_NAME, style, iTextSharp.text.pdf.BaseFont.IDENTITY_H), size, style, color);
        }

    }
}
