/*
 * Masks phone numbers and e-mail addresses for display by replacing a run of characters with a
 * mask character. Phones are masked near the end, e-mail local parts at the end and domains from
 * the start. Both helpers shrink the mask when the string is shorter than requested.
 */
using System;

namespace LanreVex.WebApi.Helpers
{
    public static class ContactHelper
    {
        public static string MaskPhoneNumber(this string phoneNumber, int maskCount = 4, int endOffset = 2, char maskChar = '*')
        {
            return MaskFromEnd(phoneNumber, maskCount, endOffset, maskChar);
        }

        public static string MaskEmail(this string email, int addressMaskCount = 7, int domainMaskCount = 4, char maskChar = '*')
        {
            if (email.IndexOf('@') == -1)
            {
                return MaskFromEnd(email, addressMaskCount, 0, maskChar);
            }

            var split = email.Split('@');
            return MaskFromEnd(split[0], addressMaskCount, 0, maskChar) + "@" + MaskFromStart(split[1], domainMaskCount, maskChar);
        }

        public static string MaskFromStart(string value, int maskCount, char maskChar = '*')
        {
            if (value is null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            int startPos = 0;

            int endPos = startPos + maskCount;
            if (endPos > value.Length)
            {
                // The fallback masks 60% of the length: "abc" with maskCount 4 gives "*bc".
                maskCount = (int)Math.Floor(value.Length * 0.6);
                endPos = startPos + maskCount;
            }

            var mask = new string(maskChar, maskCount);

            var maskedString = mask + value[endPos..];

            return maskedString;
        }

        public static string MaskFromEnd(string value, int maskCount, int endOffset, char maskChar = '*')
        {
            if (value is null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            var endPos = value.Length - 1 - endOffset;

            // Example: "0123456789" with count 4 and offset 2 gives endPos 7, startPos 4 and
            // "0123****89". "12345" falls back to 3 masked characters, giving "***45".
            var startPos = endPos - maskCount + 1;
            if (startPos < 0)
            {
                maskCount = (int)Math.Floor(value.Length * 0.75);
                startPos = endPos - maskCount + 1;
            }

            var mask = new string(maskChar, maskCount);

            var maskedString = value[0..startPos] + mask + value[(endPos + 1)..];

            return maskedString;
        }
    }
}
