/*
 * Keeps rows with the column strictly between value and value2; with bounds 1 and 10, integer
 * values 2 to 9 pass.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class NumberBetweenStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"@0 < {filterColumn} && {filterColumn} < @1", value, value2);
        }
    }
}
