/*
 * Two strategy contracts that narrow an IQueryable. One filters a single column by one or two
 * values; the other matches one value across several columns.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    interface IFilterStrategy
    {
        IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object Value, object Value2);
    }

    interface IMultiFilterStrategy
    {
        IQueryable<T> MultiFilter<T>(IQueryable<T> source, List<string> filterColumns, object Value);
    }
}
