/*
 * Converts between RTF, HTML and plain text. RtfToHtml passes non-RTF text through unchanged and
 * hands RTF to RtfPipe. HtmlToRtf builds a minimal RTF document by hand from HTML paragraphs.
 * RtfToText uses ReasonableRTF and falls back to its input on error. IsRtf only checks for a
 * leading {\rtf.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ReasonableRTF;
using RtfPipe;

namespace LanreVex.WebApi.Helpers
{
    public class RtfHelper
    {
        public static string RtfToHtml(string text)
        {
            if (!IsRtf(text)) return text;

            return Rtf.ToHtml(text);
        }

        public static string HtmlToRtf(string html)
        {
            // Blank input yields an empty RTF document rather than an empty string.
            if (string.IsNullOrWhiteSpace(html)) return @"{\rtf1\ansi }";

            // Entities are decoded before tags are stripped, so an encoded &lt;b&gt; becomes a
            // real tag and is then removed as markup.
            html = WebUtility.HtmlDecode(html);

            StringBuilder rtfBuilder = new StringBuilder();
            // Začetek RTF dokumenta
            rtfBuilder.Append(@"{\rtf1\ansi ");

            // Razdelimo HTML na vrstice, kot primer običajnega besedila
            string[] lines = html.Split(new[] { @"</p>" }, StringSplitOptions.RemoveEmptyEntries);

            // Each chunk ends where a </p> was, and chunks holding only tags or whitespace add no
            // \par. The split is case-sensitive, so </P> does not start a new paragraph.
            foreach (var line in lines)
            {
                // Odstranitev HTML oznak
                string cleanLine = StripTags(line);
                if (!string.IsNullOrWhiteSpace(cleanLine))
                {
                    // Escape posebne znake
                    rtfBuilder.Append(EscapeRtf(cleanLine));

                    // Dodaj novo vrstico v RTF
                    rtfBuilder.Append(@"\par ");
                }
            }

            // Konec RTF dokumenta
            rtfBuilder.Append("}");

            return rtfBuilder.ToString();
        }

        private static string StripTags(string input)
        {
            // Preproste dekodiranje HTML oznak v tekst
            StringBuilder result = new StringBuilder();
            bool insideTag = false;

            foreach (char c in input)
            {
                // Drops every character from '<' up to the next '>' inclusive; a '<' with no
                // closing '>' drops the rest of the chunk.
                if (c == '<')
                {
                    insideTag = true;
                }
                else if (c == '>')
                {
                    insideTag = false;
                }
                else if (!insideTag)
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Backslashes are escaped first, because escaping them after the brace replacements would
        /// double the backslashes those replacements add.
        /// </summary>
        private static string EscapeRtf(string text)
        {
            // Escape posebnih znakov v tekstu za RTF
            return text.Replace(@"\", @"\\")
                       .Replace("{", @"\{")
                       .Replace("}", @"\}")
                       .Replace("\n", @"\par ");
        }

        /// <summary>
        ///  Checks it text is in RTF
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsRtf(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return false;

            try
            {
                text = text.TrimStart();
                return text.StartsWith(@"{\rtf", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        public static string RtfToText(string rtf)
        {
            // The string is re-encoded as UTF-8 for the stream-based converter, and any reported
            // error returns the original RTF unchanged.
            byte[] fileByteArray = Encoding.UTF8.GetBytes(rtf);
            using (var ms = new MemoryStream(fileByteArray))
            {
                RtfResult rslt = ConvertRtf.ToText(ms);
                return rslt.Error == ReasonableRTF.Enums.RtfError.NoError ? rslt.Text : rtf;
            }
        }
    }
}
