/*
 * True only for a non-empty URL that starts with "http:", case-sensitive.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public static class LpfrHelper
    {
        public static bool IsLpfr(string url)
        {
            return !string.IsNullOrEmpty(url) && url.StartsWith("http:");
        }
    }
}
