/*
 * Contract for narrowing an IQueryable with a single value matched against a list of column names.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    interface IMultiFilterStrategy
    {
        IQueryable<T> MultiFilter<T>(
            IQueryable<T> source,
            System.Collections.Generic.List<string> filterColumns,
            object Value);
    }
}
