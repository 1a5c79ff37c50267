/*
 * Null-tolerant emptiness checks for reference-type sequences, plus a joiner that builds one
 * separated string.
 */
namespace LanreVex.WebApiLibs.Extensions;
using System.Collections.Generic;
using System.Linq;

public static class CollectionExtensions
{
    public static bool IsNullOrEmpty(this IEnumerable<object> collection)
    {
        return collection == null || !collection.Any();
    }

    public static bool IsNonEmpty(this IEnumerable<object> collection)
    {
        return collection != null && collection.Any();
    }

    public static string ToSqlString(this IEnumerable<string> collection, char separator = ';')
    {
        // Null or empty gives an empty string; otherwise ["a","b"] becomes "a;b" with the default
        // separator.
        if (collection.IsNullOrEmpty())
        {
            return string.Empty;
        }
        return string.Join(separator, collection);
    }
}
