/*
 * Keeps rows whose text column does not contain value, ignoring case; the leading ! negates the
 * same test the contains filter uses.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class TextNotContainsStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            return source.Where($"!{filterColumn}.ToLower().Contains(@0)", value.ToString().ToLower());
        }
    }
}
