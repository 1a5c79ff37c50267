/*
 * Keeps rows whose text column differs from value ignoring case, as both sides are lowercased
 * before comparing.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class TextNotEqualStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"{filterColumn}.ToLower() != @0", value.ToString().ToLower());
        }
    }
}
