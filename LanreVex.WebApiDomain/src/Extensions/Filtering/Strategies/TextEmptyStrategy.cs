/*
 * Keeps rows whose text column is null or empty; value and value2 are ignored by this strategy.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class TextEmptyStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"string.IsNullOrEmpty({filterColumn})");
        }
    }
}
