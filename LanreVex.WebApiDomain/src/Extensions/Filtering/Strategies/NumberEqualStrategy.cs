/*
 * Keeps rows whose numeric column equals value, which the dispatcher has already parsed to int or
 * double.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class NumberEqualStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"{filterColumn} == @0", value);
        }
    }
}
