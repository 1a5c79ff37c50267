// Stand-in for the WebGrease package (namespace Microsoft.Ajax.Utilities), which is not served
// here: only the sequence helpers LanreVex.BackOffice calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Ajax.Utilities
{
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            foreach (T item in source)
                if (seen.Add(keySelector(item)))
                    yield return item;
        }
    }
}
