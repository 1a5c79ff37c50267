/*
 * Converts an uploaded file to a byte array, and bytes to either a Base64 string of the XML text
 * without its declaration or an object read by XmlSerializer. Null or empty input gives null, an
 * empty string or default(T) in turn.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Serialization;

namespace LanreVex.BackOffice.Helpers
{
    public static class HttpPostedFileBaseExtensions
    {
        public static byte[] ToByteArray(this HttpPostedFileBase postedFile)
        {
            byte[] byteArray = null;

            if (postedFile == null)
            {
                return null;
            }

            var stream = postedFile.InputStream;
            using var memoryStream = new MemoryStream();
            stream.CopyTo(memoryStream);
            byteArray = memoryStream.ToArray();

            return byteArray;
        }

        public static string ToXmlBase64String(this byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0)
            {
                return string.Empty;
            }
            // The bytes are read with the system default code page and re-encoded as ASCII, so
            // characters outside ASCII become '?' before Base64 encoding.
            var xml = Encoding.Default.GetString(byteArray).RemoveXmlTag();
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(xml));
        }

        public static T Deserialize<T>(this byte[] byteArray)
        {
            if (byteArray == null || byteArray.Length == 0)
            {
                return default;
            }
            var xmlSerializer = new XmlSerializer(typeof(T));
            using var memoryStream = new MemoryStream(byteArray);
            return (T)xmlSerializer.Deserialize(memoryStream);
        }

        private static string RemoveXmlTag(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            const string pattern = @"<\?xml[^>]+\?>";
            // Removes XML declarations such as <?xml version="1.0"?> case-insensitively, then
            // trims, so the text starts at the root element.
            return Regex.Replace(input, pattern, string.Empty, RegexOptions.IgnoreCase).Trim();
        }
    }
}
