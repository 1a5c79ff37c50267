/*
 * Contract for a strategy that narrows an IQueryable by one named column using up to two values.
 */
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    interface IFilterStrategy
    {
        IQueryable<T> Filter<T>(
            IQueryable<T> source,
            string filterColumn,
            object Value,
            object Value2);
    }
}
