/*
 * Returns the search text with hyphens removed only when it contains %, otherwise an empty string;
 * "12-3%" gives "123%", "abc" gives "".
 */
namespace LanreVex.WebApiDomain.Helpers
{
    using System;

    public static class SearchFilterHelper
    {
        public static string GetSearchValue(string search)
        {
            string result = String.Empty;

            if (!String.IsNullOrEmpty(search) && search.Contains("%"))
            {
                result = search.Replace("-", String.Empty);
            }

            return result;
        }
    }
}
