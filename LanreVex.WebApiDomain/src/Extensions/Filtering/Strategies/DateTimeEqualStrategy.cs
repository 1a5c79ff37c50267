/*
 * Keeps rows whose date column lies on the same calendar day as value, matching year, month and
 * day separately so any time of day in the column is ignored.
 */
using LanreVex.WebApiDomain.Extensions.Filtering.Strategies;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Extensions.Filtering.Strategies
{
    class DateTimeEqualStrategy : IFilterStrategy
    {
        public IQueryable<T> Filter<T>(IQueryable<T> source, string filterColumn, object value, object value2)
        {
            var datetimeProperty = filterColumn.ToFullDateTimeColumnName<T>();
            return source.Where($"({datetimeProperty}.Year == @0 && {datetimeProperty}.Month == @1 && {datetimeProperty}.Day == @2)", ((DateTime)value).Year, ((DateTime)value).Month, ((DateTime)value).Day);
        }
    }
}
