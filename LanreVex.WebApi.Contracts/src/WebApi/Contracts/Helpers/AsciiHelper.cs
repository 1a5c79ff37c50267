/*
 * Detects non-ASCII text by comparing UTF-8 byte count with character count.
 */
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace LanreVex.WebApi.Contracts.Helpers
{
    public static class AsciiHelper
    {
        public static bool HasNonASCIIChars(string str)
        {
            // Each ASCII char takes one UTF-8 byte and any other char takes two or more, so "abc"
            // gives 3 against 3 (false) while "č" gives 2 against 1 (true); str must not be null,
            // or GetByteCount throws.
            return (Encoding.UTF8.GetByteCount(str) != str.Length);
        }
    }
}
