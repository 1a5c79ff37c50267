/*
 * Keeps rows whose text column is neither null nor empty; the filter values are not used.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class TextNotEmptyStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"!string.IsNullOrEmpty({filterColumn})");
        }
    }
}
