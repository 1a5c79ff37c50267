/*
 * Case-insensitive substring filter: both the column and value are lowercased, so a search for AbC
 * matches a column holding xabcx.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class TextContainsStrategy : IFilterStrategy
    { 
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"{filterColumn}.ToLower().Contains(@0)", value.ToString().ToLower());
        }
    }
}
