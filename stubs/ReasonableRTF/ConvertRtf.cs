// Stand-in for the ReasonableRTF package, which is not served here: only the members RtfHelper calls
// (RTF to plain text).
using System.Collections.Generic;
using System.IO;
using System.Text;
using ReasonableRTF.Enums;

namespace ReasonableRTF.Enums
{
    public enum RtfError { NoError, NotAnRtfFile, UnmatchedBrace }
}

namespace ReasonableRTF
{
    public class RtfResult
    {
        public string Text { get; set; }
        public RtfError Error { get; set; }
    }

    public static class ConvertRtf
    {
        private static readonly HashSet<string> SkippedDestinations = new() { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer" };

        public static RtfResult ToText(Stream stream)
        {
            string rtf = new StreamReader(stream, Encoding.Latin1).ReadToEnd();
            if (!rtf.TrimStart().StartsWith(@"{\rtf")) return new RtfResult { Text = "", Error = RtfError.NotAnRtfFile };

            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var encoding = Encoding.GetEncoding(1252);
            var text = new StringBuilder();
            var bytes = new List<byte>();
            var skip = new Stack<bool>();
            bool skipping = false;
            int uc = 1, toSkip = 0;

            void FlushBytes() { if (bytes.Count > 0) { text.Append(encoding.GetString(bytes.ToArray())); bytes.Clear(); } }
            void Put(string s) { if (!skipping) { FlushBytes(); text.Append(s); } }

            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { skip.Push(skipping); continue; }
                if (c == '}')
                {
                    if (skip.Count == 0) return new RtfResult { Text = text.ToString(), Error = RtfError.UnmatchedBrace };
                    skipping = skip.Pop();
                    continue;
                }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\')
                {
                    if (toSkip > 0) toSkip--; else Put(c.ToString());
                    continue;
                }
                if (++i >= rtf.Length) break;
                c = rtf[i];
                if (c == '\'')
                {
                    if (toSkip > 0) toSkip--;
                    else if (!skipping) bytes.Add(System.Convert.ToByte(rtf.Substring(i + 1, 2), 16));
                    i += 2;
                    continue;
                }
                if (!char.IsLetter(c))
                {
                    if (c == '*') skipping = true;
                    else if (c == '~') Put(" ");
                    else if (c != '-' && c != '_') Put(c.ToString());
                    continue;
                }
                int start = i;
                while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                string word = rtf.Substring(start, i - start);
                int numStart = i;
                if (i < rtf.Length && rtf[i] == '-') i++;
                while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                int? param = i > numStart ? int.Parse(rtf.Substring(numStart, i - numStart)) : null;
                if (i >= rtf.Length || rtf[i] != ' ') i--;

                if (SkippedDestinations.Contains(word)) skipping = true;
                else if (word == "ansicpg" && param != null) encoding = Encoding.GetEncoding(param.Value);
                else if (word == "uc" && param != null) uc = param.Value;
                else if (word == "u" && param != null) { Put(((char)(param.Value < 0 ? param.Value + 65536 : param.Value)).ToString()); toSkip = uc; }
                else if (word == "par" || word == "line") Put("\n");
                else if (word == "tab") Put("\t");
            }
            FlushBytes();
            return new RtfResult { Text = text.ToString().TrimEnd('\n'), Error = skip.Count == 0 ? RtfError.NoError : RtfError.UnmatchedBrace };
        }
    }
}
