/*
 * True only for a non-empty URL starting with "http:", so an "https:" URL gives false.
 */
using System;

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
