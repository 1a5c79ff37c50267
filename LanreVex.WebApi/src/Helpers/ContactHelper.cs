/*
 * Masks phone numbers and email addresses by replacing a run of characters with a mask character.
 * The run is counted from the end or from the start of the text.
 */
namespace LanreVex.WebApi.Helpers;

public class ContactHelper
{
    public static string MaskPhoneNumber(string phoneNumber, int maskCount = 4, int endOffset = 2, char maskChar = '*')
    {
        return MaskFromEnd(phoneNumber, maskCount, endOffset, maskChar);
    }

    /// <summary>
    /// Text without @ is masked as a whole from its end. Otherwise the part before @ is masked from
    /// its end and the segment after it from its start.
    /// </summary>
    public static string MaskEmail(string email, int addressMaskCount = 7, int domainMaskCount = 4, char maskChar = '*')
    {
        if (email.IndexOf('@') == -1)
        {
            return MaskFromEnd(email, addressMaskCount, 0, maskChar);
        }
        var tokens = email.Split('@');

        return MaskFromEnd(tokens[0], addressMaskCount, 0, maskChar) + "@" + MaskFromStart(tokens[1], domainMaskCount, maskChar);

    }

    public static string MaskFromStart(string value, int maskCount, char maskChar = '*')
    {
        if (value == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(value))
        {
            return "";
        }

        int startIndex = 0;
        int endIndex = startIndex + maskCount!;

        // If the run would pass the end, the floor of 60% of the length is masked instead. For
        // example "abc" with maskCount 4 masks 1 character and gives "*bc".
        if (endIndex > value.Length)
        {
            maskCount = (int)Math.Floor(value.Length * 0.6);
            endIndex = startIndex + maskCount;
        }

        var res = new string(maskChar, maskCount) + value.Substring(endIndex);
        return res;
    }

    public static string MaskFromEnd(string value, int maskCount, int endOffset, char maskChar = '*')
    {
        if (value == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(value))
        {
            return "";
        }

        // The run ends endOffset characters before the end. For example "0123456789" with 4 and
        // offset 2 gives endIndex 7, startIndex 4 and "0123****89".
        int endIndex = value.Length - 1 - endOffset;
        int startIndex = endIndex - maskCount! + 1;

        // If the run would start before the text, the floor of 75% of the length is masked
        // instead, still ending at endIndex.
        if (startIndex < 0)
        {
            maskCount = (int)Math.Floor(value.Length * 0.75);
            startIndex = endIndex - maskCount + 1;
        }

        string res = value.Substring(0, startIndex) + new string(maskChar, maskCount) + value.Substring(endIndex + 1);
        return res;
    }
}
