/*
 * Keeps rows whose numeric column differs from value, the negation of the equality filter for the
 * same value.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class NumberNotEqualStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"{filterColumn} != @0", value);
        }
    }
}
