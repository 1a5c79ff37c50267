/*
 * Reports non-ASCII text: "é" takes two UTF-8 bytes for one character, so the counts differ.
 */
using System.Text;

namespace LanreVex.WebApi.Contracts.Helpers
{
    public static class AsciiHelper
    {
        public static bool HasNonASCIIChars(string str)
        {
            return (System.Text.Encoding.UTF8.GetByteCount(str) != str.Length);
        }
    }
}
