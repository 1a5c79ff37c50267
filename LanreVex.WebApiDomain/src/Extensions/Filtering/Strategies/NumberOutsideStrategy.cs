/*
 * Keeps rows below value or above value2; rows equal to either bound fail, just as they fail the
 * between filter.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class NumberOutsideStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"{filterColumn} < @0  || @1 < {filterColumn}", value, value2);
        }
    }
}
