/*
 * Joins parts onto a root with one slash each, after stripping spaces and slashes from the edges
 * of each part; the root stays untouched.
 */
using System.Linq;

namespace LanreVex.WebClient.Helpers
{
    public static class UrlHelper
    {
        public static string UrlCombine(this string root, params string[] parts)
        {
            return parts.Select(part => part.Trim().TrimEnd('/').TrimStart('/').Trim())
                .Aggregate(root, (current, path) => current + '/' + path);
        }
    }
}
