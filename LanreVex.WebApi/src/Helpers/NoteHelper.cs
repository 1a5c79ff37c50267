/*
 * Turns RTF note text into plain text with regular expressions: paragraph marks become newlines;
 * brace groups, control words and leftover braces are removed; then \'hh escapes are decoded.
 * Non-RTF text is only trimmed. For example, "{\rtf1\ansi Hello\par World}" gives "Hello\n World".
 */
using System.Text;
using System.Text.RegularExpressions;

namespace LanreVex.WebApi.Helpers
{
    public static class NoteHelper
    {
        public static string RtfToPlainText(string rtf)
        {
            if (string.IsNullOrWhiteSpace(rtf))
                return string.Empty;

            // Ako nije RTF, vratiti original s trim
            if (!IsRtf(rtf))
                return rtf.Trim();

            // Osnovno čišćenje
            string result = Regex.Replace(rtf, @"\\par[d]?", "\n");
            result = Regex.Replace(result, @"\{\\(?!rtf)[^{}]*\}", string.Empty);
            // A backslash followed by a quote is not a control word, so \'hh escapes survive until
            // decoding.
            result = Regex.Replace(result, @"\\[a-zA-Z]+\d*", string.Empty);
            result = Regex.Replace(result, @"[{}]", string.Empty);

            // Dekodiranje \'hh u izvorni encoding (koristiti Windows-1250 za HR)
            result = DecodeRtfHex(result);

            return result.Trim();
        }

        private static bool IsRtf(string text)
        {
            return text.StartsWith("{\\rtf", StringComparison.OrdinalIgnoreCase);
        }

        private static string DecodeRtfHex(string input)
        {

            return Regex.Replace(input, @"\\'([0-9a-fA-F]{2})", m =>
            {
                byte b = Convert.ToByte(m.Groups[1].Value, 16);
                // Each escape decodes as one byte. On .NET Core, code page 1250 needs
                // CodePagesEncodingProvider registered first.
                return Encoding.GetEncoding(1250).GetString(new[] { b });
            });
        }


    }
}
