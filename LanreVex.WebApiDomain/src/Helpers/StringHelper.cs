/*
 * Trunc cuts a string to at most length characters, from the start or, with fromRight, from the
 * end; null becomes empty.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public static class StringHelper
    {
        public static string Trunc(string value, int length, bool fromRight = false)
        {
            if(value == null) return string.Empty;
            if (value.Length < length) return value;
            if(!fromRight) return value.Substring(0, length);
            return value.Substring(value.Length - length, length);
        }
    }
}
