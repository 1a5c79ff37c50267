/*
 * Returns the search text with hyphens removed, but only when it contains a % wildcard. In every
 * other case, including null or empty input, it returns an empty string.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public static class SearchFilterHelper
    {
        public static string GetSearchValue(string search)
        {
            var nRet = string.Empty;
            if (!string.IsNullOrEmpty(search) && search.Contains("%"))
            {
                nRet = search.Replace("-", string.Empty);
            }
            return nRet;
        }
    }
}
